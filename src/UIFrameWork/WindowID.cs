namespace UIFrameWork
{
    /// <summary>
    /// 窗体ID，同时是窗体预制体在 Resources/Windows 下的名称
    /// </summary>
    public enum WindowID
    {
        WindowID_Main,
        WindowID_ProductCenter,
        WindowID_Product,
        WindowID_FullView,
        WindowID_Display
    }

    /// <summary>
    /// 窗体类型
    /// </summary>
    public enum WindowType
    {
        Normal
    }
}
