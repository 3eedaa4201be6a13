using UnityEngine;

public class CurrencyMgr : Singleton<CurrencyMgr>
{
	private const string GOLD_KEY = "Gold_Key";

	public int Gold
	{
		get { return LocalSave.GetInt(GOLD_KEY, 0); }
		set { LocalSave.SetInt(GOLD_KEY, value); }
	}

	/// <summary>
	/// Gold for one hit: the Coin row's value times the income boost.
	/// </summary>
	public int AddGold()
	{
		UpGradeInfo coin = Singleton<UpGradeMgr>.Instance.gradeInfoList.Find(info => info.btnType == BtnType.Coin);
		return coin.LevelValue() * SingletonMonoBehavior<PlayerCtrl>.Instance.coinMul;
	}

	/// <summary>
	/// The collection reward: 1000 per level.
	/// </summary>
	public int CollectionGold
	{
		get { return Singleton<LevelMgr>.Instance.curLevel * 1000; }
	}

	public void Init()
	{
		Send.RegisterMsg(SendType.Collection, Collection);
		Send.RegisterMsg(SendType.Double, Double);
	}

	void Collection(params object[] objs)
	{
		Gold += CollectionGold;
	}

	void Double(params object[] objs)
	{
		Gold += CollectionGold * ((CollectType)objs[0] == CollectType.Thrice ? 3 : 2);
	}
}
