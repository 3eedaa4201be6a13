/*
 * Lists the RefMissile entries and picks the highest missile index a grade has unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissileMgr : SingletonMonoBehavior<MissileMgr>{

	public List<RefMissile> missileInfos = new List<RefMissile>();

	public void Init()
	{
		InitList ();
	}

	private void InitList()
	{
		missileInfos.Clear ();
		foreach (var value in RefMissile.cacheMap.Values) 
		{
			missileInfos.Add (value);
		}
	}

	public int CanUseIndex( int grade )
	{		
		int index = 1;
		// Stops at the first entry whose UnlockLevel exceeds grade, so entries must be ordered by
		// UnlockLevel; unlocks 0, 5, 10 with indexes 1, 2, 3 and grade 7 give 2.
		for (int i = 0; i < missileInfos.Count; i++) 
		{
			if(grade >= missileInfos[i].UnlockLevel) 
			{
				index = missileInfos [i].Index;
			}else
			{
				return index;
			}
		}
		return index;
	}
}
