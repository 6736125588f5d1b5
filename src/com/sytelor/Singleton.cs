/*
 * Lazy singleton for components: Instance returns the stored component, or makes a new GameObject
 * named after T and adds T to it.
 */
using UnityEngine;

namespace com.sytelor
{
    /// <summary>
    /// 单例组件，没有实例时在新建的GameObject上创建
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                // Unity's bool test also catches a destroyed instance, which is then replaced.
                if (!_instance)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
