using UnityEngine;

/// <summary>
/// One object of T per game: Instance is the scene's object of that type, or, when the scene holds
/// none, a new object named after the type that is kept across scene loads. A destroyed object
/// compares equal to null, so the next read after a scene change looks again.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
