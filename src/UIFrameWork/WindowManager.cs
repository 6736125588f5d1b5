/*
 * Keeps one open instance per WindowID. CreatWindow instantiates the prefab at "Windows/" plus the
 * enum name and records it; CloseWindow removes the record and destroys the window.
 */
using System.Collections.Generic;
using UnityEngine;
using com.sytelor;

namespace UIFrameWork
{
    /// <summary>
    /// 窗体管理器，窗体预制体放在 Resources/Windows 下
    /// </summary>
    public class WindowManager : Singleton<WindowManager>
    {
        private readonly Dictionary<WindowID, GameObject> _windows = new Dictionary<WindowID, GameObject>();

        /// <summary>
        /// 打开窗体，已打开的窗体不会重复创建
        /// </summary>
        public void CreatWindow(WindowID id)
        {
            GameObject window;
            // A destroyed window tests false in Unity, so it is created again even though its
            // entry remains.
            if (_windows.TryGetValue(id, out window) && window)
            {
                return;
            }
            _windows[id] = Instantiate(Resources.Load("Windows/" + id)) as GameObject;
        }

        /// <summary>
        /// 关闭并销毁窗体
        /// </summary>
        public void CloseWindow(WindowID id)
        {
            GameObject window;
            // An ID that is not open is ignored.
            if (_windows.TryGetValue(id, out window))
            {
                _windows.Remove(id);
                Destroy(window);
            }
        }
    }
}
