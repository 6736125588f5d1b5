/*
 * The main page window: it sets its ID and, on Awake, publishes itself as Instance.
 */
using UIFrameWork;

/// <summary>
/// 主页
/// </summary>
public class WindowMain : FavoriteWindow
{
    public static WindowMain Instance;

    protected override void SetWindowID()
    {
        ID = WindowID.WindowID_Main;
    }

    protected override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        Instance = this;
        Type = WindowType.Normal;
    }
}
