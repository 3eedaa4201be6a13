using UnityEngine;

public static class Util
{
	/// <summary>
	/// The T on the child at path ("a/b") under go.
	/// </summary>
	public static T GetChildControl<T>(GameObject go, string path) where T : Component
	{
		return go.transform.Find(path).GetComponent<T>();
	}
}
