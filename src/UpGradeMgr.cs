using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UpGradeMgr : Singleton<UpGradeMgr>
{
	public List<UpGradeInfo> gradeInfoList = new List<UpGradeInfo>();
	public SpeedSate speedSateTwice = SpeedSate.UnSpeed;
	public SpeedSate speedSateThrice = SpeedSate.UnSpeed;

	public void Init()
	{
		gradeInfoList = ConfigTable.Load<UpGradeInfo>("UpGrade");
		for (int i = 0; i < gradeInfoList.Count; i++)
		{
			gradeInfoList[i].index = i;
		}
	}

	/// <summary>
	/// The row whose prefabID is id (a launcher's index), or null.
	/// </summary>
	public UpGradeInfo GetInfo(int id)
	{
		return gradeInfoList.Find(info => info.prefabID == id);
	}

	/// <summary>
	/// Starts the boost of that row for its totalTime seconds.
	/// </summary>
	public void OnSpeedUpClick(SpeedGrade grade)
	{
		SpeedSate state = grade.speedType == SpeedType.twice ? SpeedSate.Speed : SpeedSate.Coin;
		if (state == SpeedSate.Speed)
		{
			speedSateTwice = state;
		}
		else
		{
			speedSateThrice = state;
		}
		Send.SendMsg(SendType.AddSpeed, state);
		RefreshSpeed();
		BaseWindowWrapper<MainWindow>.Instance.StartCoroutine(SpeedTime(grade, state));
	}

	IEnumerator SpeedTime(SpeedGrade grade, SpeedSate state)
	{
		for (int time = 1; time <= grade.totalTime; time++)
		{
			yield return new WaitForSeconds(1);
			grade.SetTime(time);
		}
		grade.ResetTime();
		SpeedSate other;
		if (state == SpeedSate.Speed)
		{
			speedSateTwice = SpeedSate.UnSpeed;
			other = speedSateThrice;
		}
		else
		{
			speedSateThrice = SpeedSate.UnSpeed;
			other = speedSateTwice;
		}
		// StopSpeed resets both multipliers, so a boost still running is sent again.
		Send.SendMsg(SendType.StopSpeed, SpeedSate.UnSpeed);
		if (other != SpeedSate.UnSpeed)
		{
			Send.SendMsg(SendType.AddSpeed, other);
		}
		RefreshSpeed();
	}

	private void RefreshSpeed()
	{
		List<BaseUpGrade> list = BaseWindowWrapper<MainWindow>.Instance.gradeList;
		for (int i = 0; i < list.Count; i++)
		{
			list[i].RefreshSpeed();
		}
	}
}
