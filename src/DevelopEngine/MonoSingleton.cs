using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 泛型实现单例类型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MonoSingleton<T> :MonoBehaviour where T : MonoSingleton<T>
    {
      
        // 对象实例
        private static T instance;

        // Set when the application quits, so that no new instance is made during shutdown.
        private static bool applicationIsQuitting;

        // 对象属性
        public static T Instance
        {
            get
            {
                // Unity's == treats a destroyed object as null, so a destroyed instance is
                // searched for again or recreated, except while the application quits.
                if (instance == null && !applicationIsQuitting)
                {
                    // 从场景中获取
                    instance = FindObjectOfType(typeof(T)) as T;
                    if (instance == null)
                    {
                        instance = new GameObject("_" + typeof(T).Name).AddComponent<T>();
                        // Only an instance created here survives scene loads; one found in the
                        // scene does not.
                        DontDestroyOnLoad(instance);
                    }
                    if (instance == null) {
                        UnityEngine.Debug.LogError("Failed to create instance of " + typeof(T).FullName + ".");
                    }
                }
                return instance;
            }
        }

        // OnDestroy后，GameObject不是立刻销毁的，这时访问该单例会返回一个空对象。所以加标志解决这个问题
        private void OnApplicationQuit()
        {
            applicationIsQuitting = true;
            //判断单例类是否为空
            if (instance != null)
            {
                instance = null;
            }
        }

        /// <summary>
        /// 使用该方法确保单例构建>
        /// </summary>
        public static T CreateInstance()
        {
            // Each call runs OnCreate again, not just once per instance.
            if(Instance != null)
            {
                Instance.OnCreate();
            }
            return Instance;
        }

        protected virtual void OnCreate() { }

    }
}
