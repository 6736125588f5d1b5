/*
 * Drives the scripts from text commands. Main starts the local store server on STORE_PORT (default
 * 8090) and opens the main window, then reads standard input until end of input or quit. Run turns
 * each line into a window call, a message sent to a named object, fake touches or an audio call,
 * and then advances one frame. Print walks every root object and prints the active tree with the
 * state of its widgets. Start must run first, because it registers the prefabs and sets the server
 * URL that requests are built from.
 */
using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using com.sytelor;
using UIFrameWork;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's and the callers' part: starts the store server stand-in and the main page, then runs
/// one command a line from standard input, one frame after each, and prints what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        using StoreServer server = Start(int.Parse(Environment.GetEnvironmentVariable("STORE_PORT") ?? "8090"));
        Print();
        // Print sits in the loop's increment, so the screen is printed after every command,
        // including commands that failed.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit"; Print())
        {
            // A failing command, such as one with a missing argument or file, only prints its
            // message, and the loop goes on.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    public static StoreServer Start(int port)
    {
        // Registered first, because CreatWindow below loads the main window prefab by its path.
        Prefabs.Register();
        StoreServer server = new(port, Path.Combine(AppContext.BaseDirectory, "data"));
        // Set before the main window is created, because ModelInfo builds every request URL from
        // ServerUrl.
        Configuration.ServerUrl = "http://127.0.0.1:" + port;
        Singleton<WindowManager>.Instance.CreatWindow(WindowID.WindowID_Main);
        // One toggle cell and one close-button cell are made up front, so the category and click
        // commands have objects to act on; their handlers only print.
        Create<ProductCategoriesToggle>("Cells/Category_Toggle").OnMouseClick = (toggle) => Console.WriteLine("category clicked: " + toggle.Categories.stc_name + ", level " + toggle.Level);
        Create<CategoriesCloseButton>("Cells/Close_Button").OnMouseClick = (button) => Console.WriteLine("close clicked: " + button.Categories.stc_name);
        Engine.Frame(0);
        return server;
    }

    /// <summary>
    /// The as-cast gives null for anything that is not a GameObject, and GetComponent then throws.
    /// </summary>
    private static T Create<T>(string path) where T : Component => (Object.Instantiate(Resources.Load(path)) as GameObject).GetComponent<T>();

    public static void Run(string line)
    {
        // An empty or blank line leaves the array empty, so reading a[0] throws and Main prints
        // the error.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // "frame 0.5" advances half a second and does nothing else; every other command advances a
        // fixed 0.02 s after it runs.
        float seconds = a[0] == "frame" ? float.Parse(a[1]) : 0.02f;
        if (a[0] == "open") Singleton<WindowManager>.Instance.CreatWindow(Enum.Parse<WindowID>(a[1]));
        else if (a[0] == "product")
        {
            Global.Thumbnail = new Texture2D(240, 180);
            Singleton<WindowManager>.Instance.CreatWindow(WindowID.WindowID_Product);
            // The arguments are the product's JSON file, the WindowID it came from and a bool for
            // isMain, for example "product item.json WindowID_Main true".
            WindowProduct.Instance.FromWindowID = Enum.Parse<WindowID>(a[2]);
            WindowProduct.Instance.isMain = bool.Parse(a[3]);
            WindowProduct.Instance.Product = JsonMapper.ToObject<GoodsCommonItemModel>(File.ReadAllText(a[1]));
        }
        else if (a[0] == "click" || a[0] == "rclick") Send(a[1], "OnClick", null, a[0] == "click" ? -1 : -2);
        else if (a[0] == "press" || a[0] == "release") Send(a[1], "OnPress", a[0] == "press", -1);
        else if (a[0] == "drag")
        {
            // The delta also goes into UICamera.currentTouch, because UIScrollView.Drag reads it
            // from there and not from the message.
            UICamera.currentTouch.delta = new Vector2(float.Parse(a[2]), float.Parse(a[3]));
            Send(a[1], "OnDrag", UICamera.currentTouch.delta, -1);
        }
        else if (a[0] == "pinch")
        {
            float[] f = a.Skip(1).Select(float.Parse).ToArray();
            // The arguments are x1 y1 x2 y2 dx1 dy1 dx2 dy2. For example, "pinch 0 0 100 0 -10 0
            // 10 0" puts the fingers 100 apart after moving from 80 apart, so
            // TouchManager.PinchScale reads 0.25.
            Input.touches = [new Touch { position = new(f[0], f[1]), deltaPosition = new(f[4], f[5]) }, new Touch { position = new(f[2], f[3]), deltaPosition = new(f[6], f[7]) }];
        }
        else if (a[0] == "mobile") Application.isMobilePlatform = true;
        else if (a[0] == "logout") ModelManager.Logout();
        else if (a[0] == "category") Category(Find(a[1]), JsonMapper.ToObject<GoodsClassItemModel>(File.ReadAllText(a[2])), int.Parse(a[3]));
        else if (a[0] == "audio") Audio(a[1], a.Length > 2 ? a[2] : null);
        else if (a[0] != "frame") Console.WriteLine("unknown command: " + a[0]);
        // Touches are cleared after the frame, so a pinch lasts exactly one frame.
        Engine.Frame(seconds);
        Input.touches = [];
    }

    /// <summary>
    /// The cell is either the close button or a category toggle; only the close button has a
    /// CategoriesCloseButton.
    /// </summary>
    private static void Category(GameObject cell, GoodsClassItemModel categories, int level)
    {
        CategoriesCloseButton close = cell.GetComponent<CategoriesCloseButton>();
        if (close == null)
        {
            cell.GetComponent<ProductCategoriesToggle>().SetToggle(categories, level);
            return;
        }
        // At the top level there is nothing to go up to: the arrow shows and the button is off.
        close.Categories = categories;
        close.SwitchNextIcon(level == 0);
        close.IsActive = level > 0;
    }

    private static void Audio(string command, string clip)
    {
        AudioManager audio = AudioManager.Instance;
        // The new clip carries only the given name, which Describe then prints.
        if (command == "play") audio.Play(new AudioClip { name = clip });
        else if (command == "pause") audio.Pause();
        else if (command == "resume") audio.Resume();
        else if (command == "stop") audio.Stop();
        else if (command == "enable") audio.Enable();
        else if (command == "disable") audio.Disable();
    }

    /// <summary>
    /// The active object of that name, as NGUI's camera finds what is under the pointer.
    /// </summary>
    public static GameObject Find(string name) => Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.gameObject.name == name)?.gameObject;

    /// <summary>
    /// As with a pointer hit in NGUI, a message reaches only an object with an enabled BoxCollider.
    /// </summary>
    private static void Send(string name, string message, object value, int touchID)
    {
        GameObject target = Find(name);
        BoxCollider collider = target?.GetComponent<BoxCollider>();
        // The touch ID is set before SendMessage, so handlers read it during the call.
        UICamera.currentTouchID = touchID;
        if (collider != null && collider.enabled) target.SendMessage(message, value);
        else Console.WriteLine("nothing to touch: " + name);
    }

    private static void Print()
    {
        Console.WriteLine("== screen ==");
        // Roots with no children and nothing to describe, such as the singleton hosts, are left
        // out.
        foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && (t.childCount > 0 || Describe(t) != ""))) Print(root, "");
    }

    private static void Print(Transform t, string indent)
    {
        Console.WriteLine(indent + t.gameObject.name + Describe(t));
        // Inactive children are skipped along with everything under them.
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Print(t.GetChild(i), indent + "  ");
    }

    private static string Describe(Transform t)
    {
        UITexture texture = t.GetComponent<UITexture>();
        UISprite sprite = t.GetComponent<UISprite>();
        AudioSource audio = t.GetComponent<AudioSource>();
        // Panels show their local position, which UIScrollView.Drag moves.
        string s = t.GetComponent<UIPanel>() != null ? " at " + t.localPosition.x + "," + t.localPosition.y : "";
        s += t.GetComponent<UILabel>() is UILabel label ? " \"" + label.text.Replace("\n", "\\n") + "\"" : "";
        // mainTexture is tested with Unity's object-to-bool conversion, so a widget with no
        // picture prints only its size.
        s += texture != null ? " " + texture.width + "x" + texture.height + (texture.mainTexture ? ", picture " + texture.mainTexture.width + "x" + texture.mainTexture.height : "") : "";
        s += sprite != null ? " color " + sprite.color.r + "," + sprite.color.g + "," + sprite.color.b : "";
        s += t.GetComponent<UIToggle>() is UIToggle toggle ? (toggle.value ? " on" : " off") : "";
        return s + (audio == null ? "" : audio.clip == null ? " no clip" : " " + audio.clip.name + (audio.isPlaying ? " playing" : " paused"));
    }
}
