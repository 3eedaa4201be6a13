/*
 * Stores saved integers in PlayerPrefs, under a plain key or under a task key; the task overloads
 * only build the key and forward to the plain ones.
 */
using UnityEngine;

/// <summary>
/// Saved values over PlayerPrefs, by key or by task.
/// </summary>
public static class LocalSave
{
	public static int GetInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int GetInt(TaskType type, int defaultValue = 0)
	{
		// The key is "Task_" followed by the enum member's name, so renaming a TaskType member
		// loses its saved value.
		return GetInt("Task_" + type, defaultValue);
	}

	public static void SetInt(TaskType type, int value)
	{
		SetInt("Task_" + type, value);
	}

	public static void DeleteAll()
	{
		// Clears every PlayerPrefs key, not just those written here.
		PlayerPrefs.DeleteAll();
	}
}
