/*
 * Keeps the current level in LocalSave, starting at 1, and derives stone health and the boss
 * rhythm from it.
 */
using UnityEngine;

public class LevelMgr : Singleton<LevelMgr> {

	private const string LEVEL_KEY = "Level_Key";
	Coroutine coDelay;
	public int bossLevel = 4;

	#region 属性

	public int curLevel
	{
		get
		{
			return LocalSave.GetInt(LEVEL_KEY, 1);
		}
		set
		{
			LocalSave.SetInt (LEVEL_KEY, value);
		}
	}
	#endregion

	#region 方法
	public void LevelUp()
	{	
		curLevel++;
		Send.SendMsg (SendType.LevelComplete, curLevel, GetMaxStoneCount ());
	}

	public int GetMaxStoneCount( )
	{
		return 1;
	}

	/// <summary>
	/// Health is level times 50, e.g. level 3 gives 150.
	/// </summary>
	public int GetStoneHealth()
	{
		//当前的血量			
		return curLevel * 50;
	}

	public int BossProgress()
	{
		// Zero on each bossLevel-th level, e.g. levels 4, 8 and 12 with the default 4.
		return curLevel % bossLevel;
	}

	#endregion
}
