/*
 * Product record filled from server JSON, with methods that fetch or build what the product page
 * shows. Images come through ModelInfo, a QR code of goods_url is made with ZXing, and the type
 * name and favorite state come from cached or downloaded lists. Each result goes to a callback.
 * GetThumbnailUrl and GetQRCode call back before returning; the others may call back in a later
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace com.sytelor
{
    /// <summary>
    /// 商品数据模型
    /// </summary>
    public class GoodsCommonItemModel
    {
        public string goods_commonid;
        public string goods_name;
        public string goods_class_name;
        public string goods_size;
        public string goods_price;
        public string goods_url;
        /// <summary>
        /// 图片名，服务器上有 _1024 大图和 _240 缩略图
        /// </summary>
        public string goods_image;
        public int type_id;
        /// <summary>
        /// 实景图列表
        /// </summary>
        public List<string> case_list;

        public void GetImage_1024(Action<Texture2D> callback)
        {
            // A goods_image of abc loads abc_1024.png, and a failed download passes null.
            ModelInfo.GetTexture(goods_image + "_1024.png", callback);
        }

        public void GetThumbnailUrl(Action<string> callback)
        {
            // Only the URL is built; nothing is downloaded.
            callback(ModelInfo.ImageUrl(goods_image + "_240.png"));
        }

        public void GetCaseThumbnail(string url, Action<Texture2D> callback)
        {
            // url is a name under the server's /image/ path, because GetTexture puts that path in
            // front of it.
            ModelInfo.GetTexture(url, callback);
        }

        /// <summary>
        /// 商城地址的二维码
        /// </summary>
        public void GetQRCode(Action<Texture2D> callback)
        {
            // Makes a 256x256 QR code with a margin of one.
            BarcodeWriterPixelData writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions { Width = 256, Height = 256, Margin = 1 }
            };
            PixelData data = writer.Write(goods_url);
            // One Color32 per pixel; Pixels holds four bytes for each pixel.
            Color32[] colors = new Color32[data.Width * data.Height];
            for (int i = 0; i < colors.Length; i++)
            {
                // PixelData holds BGRA bytes
                colors[i] = new Color32(data.Pixels[i * 4 + 2], data.Pixels[i * 4 + 1], data.Pixels[i * 4], data.Pixels[i * 4 + 3]);
            }
            Texture2D tex = new Texture2D(data.Width, data.Height);
            tex.SetPixels32(colors);
            // Apply uploads the pixels so the texture can be drawn.
            tex.Apply();
            callback(tex);
        }

        /// <summary>
        /// 用途：类型列表中该商品类型的名称
        /// </summary>
        public void GetProductType(Action<string> callback)
        {
            ModelInfo.GetGoodsTypes((typesKV) =>
            {
                // A failed type request and an unknown type_id both give an empty name.
                GoodsTypeItemModel type = typesKV.Key ? typesKV.Value.Find(t => t.type_id == type_id) : null;
                callback(type != null ? type.type_name : "");
            });
        }

        public void IsInFavorite(Action<bool> callback)
        {
            ModelInfo.GetGoodsFavorite((favoriteKV) =>
            {
                // A failed request reports the product as not a favorite.
                callback(favoriteKV.Key && favoriteKV.Value.favorites_list.Exists(g => g.goods_commonid == goods_commonid));
            });
        }
    }
}
