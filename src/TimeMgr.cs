using UnityEngine;

public class TimeMgr : Singleton<TimeMgr>
{
    public void Init()
    {

    }

    public void Clear()
    {

    }

    public void StartBattle()
    {

    }
}
