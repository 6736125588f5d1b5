/*
 * Shares a web page to WeChat or QQ. Each of the three methods passes its arguments unchanged to
 * ShareSdk.ShareWebPage, each with its own SharePlatform value. The class is a Singleton
 * component, so Instance creates its host object on first use.
 */
namespace com.sytelor
{
    /// <summary>
    /// 分享的目标
    /// </summary>
    public enum ShareType
    {
        ToWeChatFriend,
        ToWeChatMoment,
        ToQQ
    }

    /// <summary>
    /// 通过手机上的微信、QQ分享SDK分享网页
    /// </summary>
    public class ShareManager : Singleton<ShareManager>
    {
        public void ShareUrlToWeChatFriend(string thumbnailUrl, string title, string url, string description)
        {
            ShareSdk.ShareWebPage(SharePlatform.WeChatSession, thumbnailUrl, title, url, description);
        }

        public void ShareUrlToWeChatMoment(string thumbnailUrl, string title, string url, string description)
        {
            ShareSdk.ShareWebPage(SharePlatform.WeChatTimeline, thumbnailUrl, title, url, description);
        }

        public void ShareUrlToQQ(string thumbnailUrl, string title, string url, string description)
        {
            ShareSdk.ShareWebPage(SharePlatform.QQ, thumbnailUrl, title, url, description);
        }
    }
}
