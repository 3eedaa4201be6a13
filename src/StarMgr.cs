/*
 * Keeps a list of every RefStar copied from RefStar.cacheMap and answers two queries: how many
 * stars are unlocked at the current level, and how many colors a star index has. Init must run
 * first, or the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarMgr : SingletonMonoBehavior<StarMgr>
{

    public List<RefStar> starInfos = new List<RefStar>();

    public void Init()
    {
        InitList();
    }

    void InitList()
    {
        // Clearing first lets Init run again without duplicates; the order follows the
        // dictionary's enumeration order.
        starInfos.Clear();
        foreach (RefStar refStar in RefStar.cacheMap.Values)
        {
            starInfos.Add(refStar);
        }
    }

    public int UnlockCount()
    {
        int count = 0;
        int curLevel = Singleton<LevelMgr>.Instance.curLevel;
        // Counting stops at the first star whose UnLockLevel exceeds curLevel, so the count is
        // right only for a list in rising UnLockLevel order. Example: levels 1, 3, 5 with curLevel
        // 4 gives 2.
        for (int i = 0; i < starInfos.Count; i++)
        {
            if (curLevel >= starInfos[i].UnLockLevel)
            {
                count++;
            }
            else
            {
                return count;
            }
        }
        return count;
    }

    public int GetUnlockCount()
    {
        int count = 0;
        int curLevel = Singleton<LevelMgr>.Instance.curLevel;
        // Gives the same count as UnlockCount, computed the same way.
        for (int i = 0; i < starInfos.Count; i++)
        {
            if (curLevel >= starInfos[i].UnLockLevel)
            {
                count++;
            }
            else
            {
                return count;
            }
        }
        return count;
    }

    public int GetColorCount(int index)
    {
        // Linear search by Index that returns the first match's ColorCount, or 0 when no star has
        // that index.
        for (int i = 0; i < starInfos.Count; i++)
        {
            if (index == starInfos[i].Index)
            {
                return starInfos[i].ColorCount;
            }
        }
        return 0;
    }

}
