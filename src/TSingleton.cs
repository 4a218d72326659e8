using UnityEngine;

/// <summary>
/// A MonoBehaviour singleton on an object of its own, made on first use, so the engine runs its
/// Update every frame.
/// </summary>
public class TSingleton<T> : MonoBehaviour where T : TSingleton<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (!instance)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
