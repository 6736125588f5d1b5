/*
 * Base of every window. Awake sets the ID and then runs the subclass's InitWindowOnAwake.
 * GetWidget gives the WindowWidget of a named descendant, for attaching click handlers.
 */
using UnityEngine;

namespace UIFrameWork
{
    /// <summary>
    /// 所有窗体的基类
    /// </summary>
    public abstract class BaseWindow : MonoBehaviour
    {
        public WindowID ID;
        public WindowType Type;

        void Awake()
        {
            // The ID is set first, so InitWindowOnAwake can rely on it.
            SetWindowID();
            InitWindowOnAwake();
        }

        /// <summary>
        /// 设置窗体ID
        /// </summary>
        protected abstract void SetWindowID();

        /// <summary>
        /// 窗口初始化函数
        /// </summary>
        protected virtual void InitWindowOnAwake()
        {
        }

        /// <summary>
        /// 取得指定名称子对象上的控件，没有该子对象时返回null
        /// </summary>
        protected WindowWidget GetWidget(string name)
        {
            Transform child = GameUtility.FindChild(transform, name);
            if (child == null)
            {
                return null;
            }
            // An existing widget is reused, so calling GetWidget twice does not add a second one.
            return child.GetComponent<WindowWidget>() ?? child.gameObject.AddComponent<WindowWidget>();
        }
    }
}
