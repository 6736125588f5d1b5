/*
 * Base of windows with a Favorite_Label child. RefreshFavorite shows the favorites count from
 * ModelInfo and keeps the old text when the request fails.
 */
using com.sytelor;
using UIFrameWork;

/// <summary>
/// 显示收藏数的窗体（主页、商品中心）
/// </summary>
public abstract class FavoriteWindow : BaseWindow
{
    /// <summary>
    /// 刷新收藏数
    /// </summary>
    public void RefreshFavorite()
    {
        UILabel label = GameUtility.FindChild(transform, "Favorite_Label").GetComponent<UILabel>();
        ModelInfo.GetGoodsFavorite((favoriteKV) => label.text = favoriteKV.Key ? favoriteKV.Value.favorites_list.Count.ToString() : label.text);
    }
}
