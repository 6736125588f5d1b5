// Stand-in of the NGUI plug-in: the widgets and helpers the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    private int _width = 100, _height = 100;
    private float _aspectRatio = 1;
    public bool keepAspectRatio;
    public Color32 color;

    public int width
    {
        get => _width;
        set => (_width, _height) = (value, keepAspectRatio ? (int)Math.Round(value / _aspectRatio) : _height);
    }

    public int height
    {
        get => _height;
        set => (_height, _aspectRatio) = (value, (float)_width / value);
    }
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 16;

    public bool Wrap(string text, out string final)
    {
        // This stub counts fontSize-wide characters per line and height/fontSize lines, unlike
        // NGUI, which measures the glyphs of the label's font.
        int perLine = Math.Max(1, width / fontSize), maxLines = Math.Max(1, height / fontSize);
        List<string> lines = new();
        foreach (string part in text.Split('\n'))
            for (int i = 0; i == 0 || i < part.Length; i += perLine) lines.Add(part.Substring(i, Math.Min(perLine, part.Length - i)));
        final = string.Join("\n", lines.Take(maxLines));
        return lines.Count <= maxLines;
    }
}

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;
}

/// <summary>
/// Empty in this stub, unlike NGUI, whose SpringPanel moves the panel toward a target.
/// </summary>
public class SpringPanel : MonoBehaviour { }

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public Movement movement = Movement.Horizontal;
    private bool _pressed;
    public void Press(bool pressed) => _pressed = pressed;

    public void Drag()
    {
        if (!_pressed) return;
        Vector2 delta = UICamera.currentTouch.delta;
        float dx = movement == Movement.Vertical ? 0 : delta.x, dy = movement == Movement.Horizontal ? 0 : delta.y;
        UIPanel panel = GetComponent<UIPanel>();
        transform.localPosition = new Vector3(transform.localPosition.x + dx, transform.localPosition.y + dy);
        panel.clipOffset = new Vector2(panel.clipOffset.x - dx, panel.clipOffset.y - dy);
    }
}

public static class UICamera
{
    public class MouseOrTouch { public Vector2 delta; }
    public static int currentTouchID = -1;
    public static MouseOrTouch currentTouch = new();
}

public static class NGUITools
{
    public static bool GetActive(GameObject go) => go && go.activeInHierarchy;
    public static bool GetActive(Behaviour mb) => mb && mb.enabled && GetActive(mb.gameObject);
    public static T FindInParents<T>(Transform trans) where T : Component => trans.GetComponentInParent<T>();
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    void OnClick() => onClick?.Invoke(gameObject);
}

public class UIToggle : MonoBehaviour
{
    public bool value;
    void OnClick() => value ^= enabled && UICamera.currentTouchID != -2;
}

public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    /// <summary>
    /// Jumps straight to the end point, unlike NGUI, which animates over the tween's duration;
    /// PlayReverse likewise jumps to from.
    /// </summary>
    public void PlayForward() => transform.localPosition = to;
    public void PlayReverse() => transform.localPosition = from;
}
