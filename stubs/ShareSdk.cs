// Stand-in of the phone's WeChat and QQ share SDK: writes each share it gets to the console.
using System;

public enum SharePlatform { WeChatSession, WeChatTimeline, QQ }

public static class ShareSdk
{
    public static void ShareWebPage(SharePlatform platform, string imageUrl, string title, string url, string description)
    {
        Console.WriteLine("share to " + platform + ": " + title + " | " + description + " | " + url + " | " + imageUrl);
    }
}
