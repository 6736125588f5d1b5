using UnityEngine;

namespace com.sytelor
{
    /// <summary>
    /// 窗体间共享的数据
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// 商品列表中被点击商品的缩略图
        /// </summary>
        public static Texture2D Thumbnail;
    }
}
