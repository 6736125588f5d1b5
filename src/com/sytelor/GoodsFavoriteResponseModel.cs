/*
 * The favorites reply: the favorite products, whose count the windows show.
 */
using System.Collections.Generic;

namespace com.sytelor
{
    /// <summary>
    /// 收藏列表
    /// </summary>
    public class GoodsFavoriteResponseModel
    {
        public List<GoodsCommonItemModel> favorites_list;
    }
}
