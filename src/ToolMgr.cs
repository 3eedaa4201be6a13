using UnityEngine;
using System.Globalization;

public class ToolMgr : Singleton<ToolMgr>
{
	/// <summary>
	/// Short coin text: 999 stays "999", 1500 gives "1.5K", 2000000 gives "2M".
	/// </summary>
	public string AcCoin(int coin)
	{
		if (coin < 1000)
		{
			return coin.ToString();
		}
		if (coin < 1000000)
		{
			return (coin / 1000f).ToString("0.#", CultureInfo.InvariantCulture) + "K";
		}
		if (coin < 1000000000)
		{
			return (coin / 1000000f).ToString("0.#", CultureInfo.InvariantCulture) + "M";
		}
		return (coin / 1000000000f).ToString("0.#", CultureInfo.InvariantCulture) + "B";
	}

	/// <summary>
	/// A random int from min to max, both included.
	/// </summary>
	public static int RangeWithMax(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
