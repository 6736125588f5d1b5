/*
 * A product type: the ID that products refer to and its display name.
 */
namespace com.sytelor
{
    /// <summary>
    /// 商品用途类型
    /// </summary>
    public class GoodsTypeItemModel
    {
        public int type_id;
        public string type_name;
    }
}
