/*
 * Opens a URL through Unity's Application.OpenURL.
 */
using UnityEngine;

namespace com.sytelor
{
    /// <summary>
    /// 调用系统功能
    /// </summary>
    public static class NativeManager
    {
        public static void OpenURL(string url)
        {
            Application.OpenURL(url);
        }
    }
}
