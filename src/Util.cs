using UnityEngine;

public static class Util
{
	/// <summary>
	/// The T on the child at path ("a/b") under go, or null when the child or the component is missing.
	/// </summary>
	public static T GetChildControl<T>(GameObject go, string path) where T : Component
	{
		Transform child = go.transform.Find(path);
		if (child == null)
		{
			Debug.LogError(go.name + " has no child " + path);
			return null;
		}
		return child.GetComponent<T>();
	}
}
