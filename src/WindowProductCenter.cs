using com.sytelor;
using UIFrameWork;

/// <summary>
/// 商品中心
/// </summary>
public class WindowProductCenter : BaseWindow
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

    /// <summary>
    /// 刷新收藏数
    /// </summary>
    public void RefreshFavorite()
    {
        UILabel label = GameUtility.FindChild(transform, "Favorite_Label").GetComponent<UILabel>();
        ModelInfo.GetGoodsFavorite((favoriteKV) => label.text = favoriteKV.Key ? favoriteKV.Value.favorites_list.Count.ToString() : label.text);
    }
}
