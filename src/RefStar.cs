using System.Collections.Generic;

/// <summary>
/// One stone rank: Index matches the Enemy/Enemy_i_k prefabs, UnLockLevel the player level it needs,
/// ColorCount how many colours (k) it has.
/// </summary>
public class RefStar
{
	public static Dictionary<int, RefStar> cacheMap = ConfigTable.LoadMap<RefStar>("RefStar", r => r.Index);

	public int Index;
	public int UnLockLevel;
	public int ColorCount;
}
