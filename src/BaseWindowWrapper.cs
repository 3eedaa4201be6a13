using UnityEngine;

/// <summary>
/// Base of a window: Instance is the scene's T.
/// </summary>
public class BaseWindowWrapper<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
