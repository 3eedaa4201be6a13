/*
 * Caches a launcher's grade, damage and usability from its UpGradeInfo, rebuilt on each Refresh.
 */
using UnityEngine;

public class LaunchNodeInfo {

	public int index;
	public int grade;
	public int damage;
	public bool canUse;
	public UpGradeInfo upGradeInfo;

	public LaunchNodeInfo( int _index )
	{
		this.index = _index;
		Refresh ();
	}

	public void Refresh()
	{
		upGradeInfo = Singleton<UpGradeMgr>.Instance.GetInfo (index);

		grade = upGradeInfo.Grade;
		canUse = upGradeInfo.btnType == BtnType.Touch || upGradeInfo.HasUnLock ();
		// Touch launchers are always usable and their damage is truncated: grade 2 gives (int)4.5
		// = 4.
		damage = upGradeInfo.btnType == BtnType.Touch ? (int)((upGradeInfo.Grade+1)*1.5f) : upGradeInfo.Damage();
	}
}
