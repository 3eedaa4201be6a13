/*
 * Builds one LaunchNodeInfo per Touch or Skin upgrade entry, keyed by prefabID, and hands them out
 * by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LaunchNodeMgr : Singleton<LaunchNodeMgr> {

	public List<LaunchNodeInfo> infoList = new List<LaunchNodeInfo>();

	public void Init()
	{
		InitMsg();
		InitList ();
	}

	private void InitMsg(){}

	private void ClearMsg(){}

	private void InitList()
	{
		List<UpGradeInfo> gradeInfoList = Singleton<UpGradeMgr>.Instance.gradeInfoList;

		for (int i = 0; i < gradeInfoList.Count; i++) 
		{
			if (gradeInfoList [i].btnType == BtnType.Touch) 
			{
				infoList.Add (new LaunchNodeInfo (gradeInfoList[i].prefabID));
			}

			if (gradeInfoList [i].btnType == BtnType.Skin) 
			{
				infoList.Add (new LaunchNodeInfo (gradeInfoList[i].prefabID));
			}
		}
	}

	public LaunchNodeInfo GetInfo(int _index)
	{
		LaunchNodeInfo info = null;

		// Every lookup refreshes all entries from UpGradeMgr; if indexes repeat the last match
		// wins, and null comes back when none match.
		for (int i = 0; i < infoList.Count; i++) 
		{
			infoList [i].Refresh ();
			if (_index == infoList [i].index) 
			{
				info = infoList [i];
			}
		}

		return info;
	}
}
