/*
 * Drives the player's launchers. Init wraps each child tagged "Launch" as a Launchs entry in
 * launchList. Messages registered in Start refresh those launchers or change the speed and coin
 * multipliers. StoneCountChange picks a target from the stone list. Update counts down and fires
 * the auto launchers at that target every autoTime seconds, and also checks keyboard shortcuts.
 * Init must run before anything can fire or refresh, because launchList starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCtrl : SingletonMonoBehavior<PlayerCtrl>
{
    /// <summary>
    /// Firing happens only while this object exists and is active in the hierarchy; a destroyed
    /// object tests false through Unity's bool conversion.
    /// </summary>
    public GameObject target;

    public string enemyTag = "Enemy";

    /// <summary>
    /// 1 means normal. AddSpeed sets speedMul to 2 and coinMul to 3, and UnSpeed puts both back to
    /// 1.
    /// </summary>
    public int speedMul = 1;
    public int coinMul = 1;

    public float autoTime = 5f;
    /// <summary>
    /// Seconds left until the next automatic volley; AutoFire counts it down and sets it back to
    /// autoTime after each volley.
    /// </summary>
    float timeCount = 5f;
    public List<Launchs> launchList = new List<Launchs>();



    void Start()
    {
        // Copies autoTime so that a value set in the Inspector replaces the field default of 5.
        timeCount = autoTime;

        // Both speed messages go to AddSpeed, which reads a SpeedSate from the first argument;
        // both launcher messages go to GradeUp, which refreshes every launcher.
        Send.RegisterMsg(SendType.AddSpeed, new BroadcastCallBack(AddSpeed));
        Send.RegisterMsg(SendType.StopSpeed, new BroadcastCallBack(AddSpeed));
        Send.RegisterMsg(SendType.CreateLaunch, new BroadcastCallBack(GradeUp));
        Send.RegisterMsg(SendType.GradeUp, new BroadcastCallBack(GradeUp));
        Send.RegisterMsg(SendType.StoneCountChange, new BroadcastCallBack(StoneCountChange));
    }


    void OnDestroy()
    {
        // Mirrors the registrations in Start, one message for one message.
        Send.UnregisterMsg(SendType.AddSpeed, new BroadcastCallBack(AddSpeed));
        Send.UnregisterMsg(SendType.StopSpeed, new BroadcastCallBack(AddSpeed));
        Send.UnregisterMsg(SendType.CreateLaunch, new BroadcastCallBack(GradeUp));
        Send.UnregisterMsg(SendType.GradeUp, new BroadcastCallBack(GradeUp));
        Send.UnregisterMsg(SendType.StoneCountChange, new BroadcastCallBack(StoneCountChange));
    }


    void Update()
    {
        // The countdown advances only while a live target exists, so the timer pauses between
        // targets.
        if (target && target.activeInHierarchy)
        {
            AutoFire();
        }

        // Key shortcuts are checked every frame, with or without a target.
        GetSomething();
    }



    void StoneCountChange(params object[] objs)
    {
        // objs[0] must be a List<GameObject>, or the cast throws; an empty list leaves target
        // unchanged.
        List<GameObject> stoneList = (List<GameObject>)objs[0];
        if (stoneList.Count != 0)
        {
            // An active target is kept. The first stone replaces it only when the target is
            // missing, destroyed or inactive; for example, an inactive target with list [A, B]
            // becomes A.
            if (target)
            {
                if (!target.activeInHierarchy)
                {
                    target = stoneList[0];
                }
            }
            else
            {
                target = stoneList[0];
            }
        }
    }

    public void GradeUp(params object[] objs)
    {
        Refresh();
    }

    public void AddSpeed(params object[] objs)
    {
        // objs[0] must be a SpeedSate. Speed and Coin each set only their own multiplier, so both
        // can be on until UnSpeed; a value matching no case changes nothing but still refreshes.
        SpeedSate speedType = (SpeedSate)objs[0];
        switch (speedType)
        {
            case SpeedSate.UnSpeed:
                speedMul = 1; coinMul = 1;
                break;
            case SpeedSate.Speed:
                speedMul = 2;
                break;
            case SpeedSate.Coin:
                coinMul = 3;
                break;
        }
        Refresh();
    }

    void GetSomething()
    {
        if (Input.GetKeyDown(KeyCode.G))
        {
            // G adds 1,000,000 gold, Delete clears local save, F fires the manual launchers, and H
            // raises curLevel by one and refreshes LevelProxy.
            Singleton<CurrencyMgr>.Instance.Gold += 1000000;
        }

        if (Input.GetKeyDown(KeyCode.Delete))
        {
            Debug.LogWarning ("Delete All Date");
            LocalSave.DeleteAll();
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            Fire(false);
        }


        if (Input.GetKeyDown(KeyCode.H))
        {
            Singleton<LevelMgr>.Instance.curLevel++;
            SingletonMonoBehavior<LevelProxy>.Instance.Refresh();
        }

    }


    public void Init()
    {
        // Looping over a Transform visits only direct children; each call appends without clearing
        // launchList.
        foreach (Transform tran in this.transform)
        {
            if (tran.tag == "Launch")
            {
                launchList.Add(new Launchs(tran.gameObject));
            }
        }
    }


    public void Fire(bool auto)
    {
        if (target && target.activeInHierarchy)
        {
            for (int i = 0; i < launchList.Count; i++)
            {
                // Fire(true) from the timer uses auto launchers only, Fire(false) from the F key
                // uses the others, and inactive launchers are skipped.
                if (launchList[i].IsActive() && launchList[i].IsAuto() == auto)
                {
                    launchList[i].Fire(target);
                }
            }
        }

    }

    public void AutoFire()
    {
        // Example: with autoTime 5 at 60 fps, timeCount falls about 0.0167 per frame. The frame
        // after it reaches 0 or below fires and resets it, so each volley lands slightly after 5
        // seconds.
        if (timeCount > 0)
        {
            timeCount -= Time.deltaTime;
        }
        else
        {
            Fire(true);
            timeCount = autoTime;
        }
    }

    void Refresh()
    {
        for (int i = 0; i < launchList.Count; i++)
        {
            launchList[i].Refresh();
        }
    }
}




/// <summary>
/// Wraps one launcher object. The LaunchNode at child path "Fort/Barrel/Launch" supplies the index
/// used to fetch its LaunchNodeInfo from LaunchNodeMgr.
/// </summary>
public class Launchs
{
    public GameObject launch;
    public int index;
    public LaunchNodeInfo info;
    public LaunchNode launchNode;


    public Launchs(GameObject _go)
    {
        launch = _go;
        launchNode = Util.GetChildControl<LaunchNode>(launch, "Fort/Barrel/Launch");
        index = launchNode.launchIndex;
        // Loads info right away, so info is set before SetLaunch reads it.
        Refresh();
    }


    public bool IsActive()
    {
        // Tests the node's active state, not the root launch object's.
        return launchNode.gameObject.activeInHierarchy;
    }

    public bool IsAuto()
    {
        return launchNode.autoFire;
    }

    public void Fire(GameObject target)
    {
        launchNode.Fire(target);
    }

    public void SetLaunch()
    {
        // The Animator is optional; when present, it runs only while info.canUse is true.
        if (launch.GetComponent<Animator>())
        {
            launch.GetComponent<Animator>().enabled = info.canUse;
        }

        // speedMul is read from the PlayerCtrl singleton at call time, so a multiplier change
        // reaches launchers only through Refresh.
        launchNode.SetData(info.grade, info.damage, SingletonMonoBehavior<PlayerCtrl>.Instance.speedMul);
    }

    public void Refresh()
    {
        // Fetches fresh info on every call instead of caching it, then applies it again.
        info = Singleton<LaunchNodeMgr>.Instance.GetInfo(index);
        SetLaunch();
    }
}
