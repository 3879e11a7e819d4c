/*
 * Gives each derived component type one shared instance. Awake claims the first component that
 * wakes, and the getter falls back to searching the scene or creating a new GameObject with the
 * component added.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    // 静态实例
    private static T m_Instance = null;

    // 构造函数
    protected MonoSingleton()
    {
    }

    private void Awake()
    {
        // 如果实例为空，则进行赋值
        if (m_Instance == null)
        {
            // 派生类强制类型转换
            m_Instance = this as T;
        }
    }

    // 静态实例访问器
    public static T instance
    {
        get
        {
            // 如果等于空，则进行初始化
            if (m_Instance == null)
            {
                // 场景中查找对应类型的对象
                m_Instance = FindObjectOfType(typeof(T)) as T;

                if (m_Instance == null)
                {
                    // GameObject对象名
                    string goName = "Singleton of " + typeof(T).ToString();

                    // 新添加gameObjec对象
                    GameObject go = new GameObject(goName, typeof(T));

                    // 获取脚本组件
                    m_Instance = go.GetComponent<T>();

                    // Init runs only for instances created here, never for instances found in the
                    // scene or claimed in Awake.
                    m_Instance.Init();
                }
            }

            // 返回的是静态对象T m_Instance
            return m_Instance;
        }
    }

    public virtual void Init()
    {

    }

    private void OnApplicationQuit()
    {
        // Clearing the reference on quit makes any later access search or create again, rather
        // than return the old reference.
        m_Instance = null;
    }

}
