/*
 * Singleton host for ModelInfo's download coroutines. Logout runs every onLogoutEvent subscriber
 * and does nothing when there are none.
 */
using System;

namespace com.sytelor
{
    /// <summary>
    /// 数据请求协程的宿主，并负责登出
    /// </summary>
    public class ModelManager : Singleton<ModelManager>
    {
        /// <summary>
        /// 登出时触发
        /// </summary>
        public static Action onLogoutEvent;

        public static void Logout()
        {
            if (onLogoutEvent != null)
            {
                onLogoutEvent();
            }
        }
    }
}
