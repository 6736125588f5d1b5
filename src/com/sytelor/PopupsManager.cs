/*
 * Shows a toast: an instance of the Popups/Toast prefab with the text in its label.
 */
using UnityEngine;

namespace com.sytelor
{
    /// <summary>
    /// 弹出提示
    /// </summary>
    public static class PopupsManager
    {
        /// <summary>
        /// 显示2秒的提示
        /// </summary>
        public static void ShowToastShortTime(string text)
        {
            GameObject toast = Object.Instantiate(Resources.Load("Popups/Toast")) as GameObject;
            toast.GetComponentInChildren<UILabel>().text = text;
            // Destroy with a delay removes the toast 2 seconds later; each call makes its own
            // toast.
            Object.Destroy(toast, 2f);
        }
    }
}
