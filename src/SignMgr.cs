using System;

public class SignMgr : Singleton<SignMgr>
{
	private const string SIGN_DAY_KEY = "SignDay";
	private const string LAST_SIGN_KEY = "LastSignDate";

	/// <summary>
	/// Days signed so far.
	/// </summary>
	public int SignDay
	{
		get { return LocalSave.GetInt(SIGN_DAY_KEY, 0); }
	}

	/// <summary>
	/// Days since the last sign date (saved as days since 1970-01-01); 1 when never signed.
	/// </summary>
	public int dayInterval
	{
		get
		{
			int last = LocalSave.GetInt(LAST_SIGN_KEY, -1);
			return last < 0 ? 1 : (int)(DateTime.Today - new DateTime(1970, 1, 1)).TotalDays - last;
		}
	}
}
