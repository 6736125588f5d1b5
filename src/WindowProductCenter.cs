/*
 * The product-center window: it sets its ID and, on Awake, publishes itself as Instance, so
 * Instance holds the latest one to wake.
 */
using UIFrameWork;

/// <summary>
/// 商品中心
/// </summary>
public class WindowProductCenter : FavoriteWindow
{
    public static WindowProductCenter Instance;

    protected override void SetWindowID()
    {
        ID = WindowID.WindowID_ProductCenter;
    }

    protected override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        Instance = this;
        Type = WindowType.Normal;
    }
}
