/*
 * A manager whose StartBattle does nothing; it holds no state.
 */
using UnityEngine;

public class TimeMgr : Singleton<TimeMgr>
{
    public void StartBattle()
    {

    }
}
