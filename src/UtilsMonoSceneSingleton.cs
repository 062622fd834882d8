using UnityEngine;

public static class UtilsMonoSceneSingleton<T> where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance compares equal to null, so it is looked up again.
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = (T)new GameObject(typeof(T).Name).AddComponent(typeof(T));
                }
            }
            return instance;
        }
    }
}
