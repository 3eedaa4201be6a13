using UnityEngine;

/// <summary>
/// Base of a window: Instance is the scene's T.
/// </summary>
public class BaseWindowWrapper<T> : SingletonMonoBehavior<T> where T : MonoBehaviour
{
}
