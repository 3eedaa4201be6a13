/// <summary>
/// Saved player settings, both on by default.
/// </summary>
public class SettingsMgr : Singleton<SettingsMgr>
{
	public bool OpenMusic
	{
		get { return LocalSave.GetInt("OpenMusic", 1) == 1; }
		set { LocalSave.SetInt("OpenMusic", value ? 1 : 0); }
	}

	public bool OpenVibrate
	{
		get { return LocalSave.GetInt("OpenVirate", 1) == 1; }
		set { LocalSave.SetInt("OpenVirate", value ? 1 : 0); }
	}
}
