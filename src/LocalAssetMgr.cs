using UnityEngine;

/// <summary>
/// Loads sprites, prefabs and config text through Resources.
/// </summary>
public class LocalAssetMgr : Singleton<LocalAssetMgr>
{
	public Sprite Load_UISprite(string folder, string name)
	{
		return Resources.Load<Sprite>(folder + "/" + name);
	}

	public GameObject Load_Prefab(string path)
	{
		return Resources.Load<GameObject>(path);
	}

	public string Load_Config(string name)
	{
		return Resources.Load<TextAsset>("Config/" + name).text;
	}
}
