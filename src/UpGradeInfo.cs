using UnityEngine;

/// <summary>
/// One row of the upgrade table; index is its place in the table and in the strip. Grade is saved per btnID.
/// </summary>
public class UpGradeInfo
{
	private const string LOCK_KEY = "LOCKLEVEL_";

	public int index;
	public int btnID;
	public BtnType btnType;
	public TagBtnType tagBtnType;
	public string btnDesc;
	public int iconID;
	public int prefabID;
	public int unLockLevel;
	public int speedTime;
	public int addMul;
	public int maxGrade;
	public int baseCost;
	public int baseDamage;
	public int baseValue;
	public UpGradeState upGradeState;

	public int Grade
	{
		get { return LocalSave.GetInt("GRADE_" + btnID, 0); }
		set { LocalSave.SetInt("GRADE_" + btnID, value); }
	}

	public int CostGold
	{
		get { return baseCost * (Grade + 1); }
	}

	public int Damage()
	{
		return baseDamage * (Grade + 1);
	}

	public int LevelValue()
	{
		return baseValue * (Grade + 1);
	}

	public bool HasUnLock()
	{
		return Singleton<LevelMgr>.Instance.curLevel >= unLockLevel || PlayerPrefs.GetInt(LOCK_KEY + btnID) == 1;
	}

	public void Refresh()
	{
		if (Grade >= maxGrade)
		{
			upGradeState = UpGradeState.Max;
		}
		else if (!HasUnLock())
		{
			upGradeState = UpGradeState.LevelNot;
		}
		else
		{
			upGradeState = Singleton<CurrencyMgr>.Instance.Gold >= CostGold ? UpGradeState.UnLock : UpGradeState.Lock;
		}
	}

	/// <summary>
	/// An affordable row is bought; a row below its level that offers the ad is unlocked by watching it.
	/// </summary>
	public void TryGradeUp()
	{
		Refresh();
		if (upGradeState == UpGradeState.UnLock)
		{
			Singleton<CurrencyMgr>.Instance.Gold -= CostGold;
			Grade++;
			Send.SendMsg(SendType.GradeUp, btnID);
		}
		else if (upGradeState == UpGradeState.LevelNot && AdUnlockOffered())
		{
			SingletonMonoBehavior<PlatformControl>.Instance.sdkCallBack = UnlockCallBack;
			SingletonMonoBehavior<PlatformControl>.Instance.SDKCallBack(-2);
		}
	}

	/// <summary>
	/// BaseUpGrade.Refresh's rule: 2001 and 3001 offer it first, any other row once the row before it is unlocked.
	/// </summary>
	private bool AdUnlockOffered()
	{
		if (PlayerPrefs.GetInt(LOCK_KEY + btnID) == 1)
		{
			return false;
		}
		return btnID == 2001 || btnID == 3001 || PlayerPrefs.GetInt(LOCK_KEY + (btnID - 1)) == 1;
	}

	private void UnlockCallBack(bool result)
	{
		if (result)
		{
			PlayerPrefs.SetInt(LOCK_KEY + btnID, 1);
			Send.SendMsg(SendType.CreateLaunch, btnID);
		}
	}
}
