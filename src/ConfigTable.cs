using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// Reads a CSV table from Resources/Config: the header row names the fields, every other row is one T.
/// </summary>
public static class ConfigTable
{
	public static List<T> Load<T>(string name) where T : new()
	{
		List<T> list = new List<T>();
		string[] lines = Singleton<LocalAssetMgr>.Instance.Load_Config(name).Replace("\r", "").Split('\n');
		string[] head = lines[0].Split(',');
		FieldInfo[] fields = Array.ConvertAll(head, column => typeof(T).GetField(column.Trim()));
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim() == "")
			{
				continue;
			}
			string[] cells = lines[i].Split(',');
			T item = new T();
			for (int k = 0; k < fields.Length; k++)
			{
				FieldInfo field = fields[k];
				string cell = cells[k].Trim();
				field.SetValue(item, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, cell) : Convert.ChangeType(cell, field.FieldType, CultureInfo.InvariantCulture));
			}
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// The table keyed by the given field, in file order.
	/// </summary>
	public static Dictionary<int, T> LoadMap<T>(string name, Func<T, int> key) where T : new()
	{
		Dictionary<int, T> map = new Dictionary<int, T>();
		foreach (T item in Load<T>(name))
		{
			map.Add(key(item), item);
		}
		return map;
	}
}
