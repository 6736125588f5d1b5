/*
 * Reads a two-finger pinch from Unity's Input touches.
 */
using UnityEngine;

namespace com.sytelor
{
    /// <summary>
    /// 双指缩放手势
    /// </summary>
    public static class TouchManager
    {
        /// <summary>
        /// 屏幕上有两个触点
        /// </summary>
        public static bool HasScale
        {
            get { return Input.touchCount == 2; }
        }

        /// <summary>
        /// 本帧两指距离的相对变化：现在的距离除以上一帧的距离再减1
        /// </summary>
        public static float PinchScale
        {
            get
            {
                if (!HasScale)
                {
                    return 0;
                }
                Touch first = Input.GetTouch(0);
                Touch second = Input.GetTouch(1);
                float now = (first.position - second.position).magnitude;
                // The distance a frame ago comes from taking each finger's deltaPosition off its
                // position.
                float before = ((first.position - first.deltaPosition) - (second.position - second.deltaPosition)).magnitude;
                // For example, fingers 120 apart now and 100 before give 0.2; an earlier distance
                // of zero gives 0 instead of dividing by zero.
                return before > 0 ? now / before - 1 : 0;
            }
        }
    }
}
