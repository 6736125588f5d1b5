/*
 * A product category with its name and its child categories, which together form a tree.
 */
using System.Collections.Generic;

namespace com.sytelor
{
    /// <summary>
    /// 商品分类，可有下级分类
    /// </summary>
    public class GoodsClassItemModel
    {
        public string stc_name;
        public List<GoodsClassItemModel> stc_children;
    }
}
