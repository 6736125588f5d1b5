/*
 * Talks to the store server. Each call builds a URL from Configuration.ServerUrl, downloads it
 * with WWW in a coroutine hosted by ModelManager, parses the JSON with LitJson and calls back with
 * a pair whose Key is success. The types list is cached once it loads. The favorites list is
 * cached until logout clears it or a caller asks for a refresh. Downloaded results arrive in a
 * later frame, while cached ones are passed back at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.sytelor
{
    /// <summary>
    /// 向商城服务器请求数据，结果的Key表示是否成功
    /// </summary>
    public static class ModelInfo
    {
        /// <summary>
        /// 商品类型列表，只加载一次
        /// </summary>
        private static List<GoodsTypeItemModel> _goodsTypes;
        /// <summary>
        /// 最近一次加载的收藏列表，登出时清空
        /// </summary>
        private static GoodsFavoriteResponseModel _goodsFavorite;

        static ModelInfo()
        {
            // Logout drops the cached favorites, so the next GetGoodsFavorite asks the server
            // again.
            ModelManager.onLogoutEvent += () => _goodsFavorite = null;
        }

        public static void GetStoreInfo(Action<KeyValuePair<bool, StoreInfoModel>> callback)
        {
            Request("/store", callback);
        }

        public static void GetGoodsTypes(Action<KeyValuePair<bool, List<GoodsTypeItemModel>>> callback)
        {
            if (_goodsTypes != null)
            {
                callback(new KeyValuePair<bool, List<GoodsTypeItemModel>>(true, _goodsTypes));
                return;
            }
            Request<List<GoodsTypeItemModel>>("/types", (typesKV) =>
            {
                // A failed load leaves the cache empty, so the next call tries again.
                _goodsTypes = typesKV.Key ? typesKV.Value : null;
                callback(typesKV);
            });
        }

        /// <summary>
        /// 取收藏列表，refresh为true或还没有列表时从服务器加载
        /// </summary>
        public static void GetGoodsFavorite(Action<KeyValuePair<bool, GoodsFavoriteResponseModel>> callback, bool refresh = false)
        {
            if (_goodsFavorite != null && !refresh)
            {
                callback(new KeyValuePair<bool, GoodsFavoriteResponseModel>(true, _goodsFavorite));
                return;
            }
            Request<GoodsFavoriteResponseModel>("/favorite", (favoriteKV) =>
            {
                // A failure keeps the previous list but still passes the failure to the caller.
                _goodsFavorite = favoriteKV.Key ? favoriteKV.Value : _goodsFavorite;
                callback(favoriteKV);
            });
        }

        public static void OnAddGoodsFavorite(string goodsCommonId, Action<KeyValuePair<bool, GoodsFavoriteResponseModel>> callback)
        {
            // Neither add nor del changes _goodsFavorite, so a later GetGoodsFavorite without
            // refresh returns the list as it was.
            Request("/favorite/add?goods_commonid=" + Uri.EscapeDataString(goodsCommonId), callback);
        }

        public static void OnDelGoodsFavorite(string goodsCommonId, Action<KeyValuePair<bool, GoodsFavoriteResponseModel>> callback)
        {
            Request("/favorite/del?goods_commonid=" + Uri.EscapeDataString(goodsCommonId), callback);
        }

        /// <summary>
        /// 图片的地址
        /// </summary>
        public static string ImageUrl(string name)
        {
            return Configuration.ServerUrl + "/image/" + name;
        }

        /// <summary>
        /// 下载图片，失败时回调null
        /// </summary>
        public static void GetTexture(string name, Action<Texture2D> callback)
        {
            // Any download error gives null instead of a texture.
            ModelManager.Instance.StartCoroutine(Send(ImageUrl(name), (www) => callback(string.IsNullOrEmpty(www.error) ? www.texture : null)));
        }

        private static void Request<T>(string path, Action<KeyValuePair<bool, T>> callback)
        {
            ModelManager.Instance.StartCoroutine(Send(Configuration.ServerUrl + path, (www) =>
            {
                bool success = string.IsNullOrEmpty(www.error);
                // On failure the value is default(T), which is null for these model types.
                callback(new KeyValuePair<bool, T>(success, success ? JsonMapper.ToObject<T>(www.text) : default(T)));
            }));
        }

        private static IEnumerator Send(string url, Action<WWW> done)
        {
            WWW www = new WWW(url);
            // Yielding the WWW resumes the coroutine once the download has finished or failed.
            yield return www;
            done(www);
        }
    }
}
