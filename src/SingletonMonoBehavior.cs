using UnityEngine;

/// <summary>
/// Singleton behaviour: the scene's T, or a new GameObject named after T carrying one.
/// </summary>
public class SingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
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
			if (instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
