using System.Collections.Generic;

/// <summary>
/// One missile type: Index matches the Missile/Missile_i prefab; UnlockLevel is the launcher grade it needs.
/// </summary>
public class RefMissile
{
	public static Dictionary<int, RefMissile> cacheMap = ConfigTable.LoadMap<RefMissile>("RefMissile", r => r.Index);

	public int Index;
	public int UnlockLevel;
}
