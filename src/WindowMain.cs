using com.sytelor;
using UIFrameWork;

/// <summary>
/// 主页
/// </summary>
public class WindowMain : BaseWindow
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

    /// <summary>
    /// 刷新收藏数
    /// </summary>
    public void RefreshFavorite()
    {
        UILabel label = GameUtility.FindChild(transform, "Favorite_Label").GetComponent<UILabel>();
        ModelInfo.GetGoodsFavorite((favoriteKV) => label.text = favoriteKV.Key ? favoriteKV.Value.favorites_list.Count.ToString() : label.text);
    }
}
