using UnityEngine;

namespace UIFrameWork
{
    /// <summary>
    /// 窗体上的按钮控件
    /// </summary>
    public class WindowWidget : MonoBehaviour
    {
        /// <summary>
        /// 当鼠标按键有效动作则会触发这个事件
        /// </summary>
        public onMouseClick OnMouseClick;

        /// <summary>
        /// 响应鼠标点击事件
        /// </summary>
        void OnClick()
        {
            if (UICamera.currentTouchID == -2)
            {
                return;
            }
            if (OnMouseClick != null)
            {
                OnMouseClick(this);
            }
        }

        /// <summary>
        /// 鼠标事件的处理代理
        /// </summary>
        /// <param name="eventObj"></param>
        public delegate void onMouseClick(WindowWidget eventObj);
    }
}
