/*
 * Spawns stones one at a time, one every two seconds, at a random x between minX and maxX at
 * height maxY. Spawning stops once count reaches maxCount. It keeps stoneList as the live stones
 * and broadcasts StoneCountChange after each spawn or removal. LevelComplete and LevelFail reset
 * the count, set a new maxCount, and reopen spawning after a 1.5 second delay. Clearing the last
 * stone by click after all were spawned raises the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SpawnEnemyProxy : SingletonMonoBehavior<SpawnEnemyProxy>
{
    private int count;
    public int maxCount;
    private float time;
    private float delayTime = 2;
    private bool canSpawn = true;
    private Coroutine coDelay;

    public float minX = -4;
    public float maxX = 4;
    public float maxY = 8;

    public List<GameObject> stoneList = new List<GameObject>();

    void Start()
    {
        time = delayTime;
        // Start caps the first wave at a single stone, overriding any value set on the component.
        maxCount = 1; 
        Send.RegisterMsg(SendType.LevelComplete, LevelComplete);
        Send.RegisterMsg(SendType.LevelFail, LevelFail);
        Send.RegisterMsg(SendType.StoneDestroy, StoneDestroy);
    }

    void OnDestroy()
    {
        Send.UnregisterMsg(SendType.LevelComplete, LevelComplete);
        Send.UnregisterMsg(SendType.LevelFail, LevelFail);
        Send.UnregisterMsg(SendType.StoneDestroy, StoneDestroy);

    }

    
    void Update()
    {
        SpawnStone();
    }
    private void LevelComplete(params object[] objs)
    {
        count = 0;
        // The new wave size comes from objs[1], which must be a boxed int.
        maxCount = (int)objs[1];
        if (coDelay != null)
            StopCoroutine(coDelay);
        coDelay = StartCoroutine(Delay());
    }
    private void LevelFail(params object[] objs)
    {  
        // Stones still alive are dropped from the list and ReclaimStone is broadcast before the
        // wave size is taken from LevelMgr.
        stoneList.Clear();
        Send.SendMsg(SendType.StoneCountChange, stoneList);
        Send.SendMsg(SendType.ReclaimStone);
        count = 0;
        maxCount = Singleton<LevelMgr>.Instance.GetMaxStoneCount();
        if (coDelay != null)
            StopCoroutine(coDelay);
        coDelay = StartCoroutine(Delay());
    }

    /// <summary>
    /// 陨石销毁
    /// </summary>
    /// <param name="objs"></param>
    private void StoneDestroy(params object[] objs)
    {
        GameObject go = (GameObject)objs[0];
        bool isClick = (bool)objs[1];
        for (int i = 0; i < stoneList.Count; i++)
        {
            if (stoneList[i] == go)
            {
                stoneList.RemoveAt(i);
                go.SetActive(false);
                GameObject effectGO = SingletonMonoBehavior<ObjectPool>.Instance.GetObject(ObjectType.ExplosionEffect, 2, 0);
                effectGO.transform.position = go.transform.position;
                effectGO.GetComponent<AudioSource>().mute = !Singleton<SettingsMgr>.Instance.OpenMusic;
                effectGO.SetActive(true);
                // A level-up needs all three conditions: no stones left, the full wave already
                // spawned, and this stone destroyed by a click rather than by other means.
                if (stoneList.Count <= 0 && count >= maxCount && isClick)
                {
                    Singleton<LevelMgr>.Instance.LevelUp();
                }
              
                Send.SendMsg(SendType.StoneCountChange, stoneList);
            }
        }
    }

    private void SpawnStone()
    {
        if (canSpawn)
        {
            // time counts down by frame delta from delayTime; with delayTime 2 the first stone
            // appears about two seconds after spawning opens, then every two seconds.
            if (time <= 0)
            {        
                // count grows before the pool is asked, so a null from the pool still uses up one
                // slot of maxCount; with maxCount 3 the third attempt closes spawning.
                count++;    
                if (count >= maxCount)
                {
                    canSpawn = false;
                }
                // Rank is drawn between 1 and the unlocked star count, then a colour id between 1
                // and that rank's colour count.
                int rank = ToolMgr.RangeWithMax(1, SingletonMonoBehavior<StarMgr>.Instance.GetUnlockCount());
                int colorId = ToolMgr.RangeWithMax(1, SingletonMonoBehavior<StarMgr>.Instance.GetColorCount(rank));          
                GameObject go = SingletonMonoBehavior<ObjectPool>.Instance.GetObject(ObjectType.Enemy, rank, colorId);
                if (go)
                {
                    go.GetComponent<EnemyProxy>().Init();
                    go.transform.position = new Vector3(UnityEngine.Random.Range(minX,maxX), maxY, 0);
                    // The renderer colour is reset to white on each reuse from the pool.
                    go.GetComponent<EnemyProxy>().sprite.GetComponent<Renderer>().material.color = Color.white;
                    go.SetActive(true);
                    stoneList.Add(go);
                    Send.SendMsg(SendType.StoneCountChange, stoneList);
                }
                time = delayTime;
            }
            else
            {
                time -= Time.deltaTime;
            }
        }
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1.5f);
        canSpawn = true;
        StopCoroutine(coDelay);
    }
}
