/*
 * Shows the current level and a row of boss-progress markers. It also flashes a level-up banner on
 * LevelComplete. Start fills the row with one copy of the "level" template per boss level, hides
 * the template and calls Refresh. Each later LevelComplete message shows the banner and refreshes
 * again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelProxy : SingletonMonoBehavior<LevelProxy>
{
    private Text txtLevel;
    private Text txtLevelUp;
    private GameObject level;
    private Image imgBoss;
    private List<GameObject> levelProgressList = new List<GameObject>();
    private Coroutine coDelay;
    void Start()
    {
        txtLevel = Util.GetChildControl<Text>(this.gameObject, "txtLevel");
        txtLevelUp = Util.GetChildControl<Text>(this.gameObject, "txtLevelUp");
        imgBoss = Util.GetChildControl<Image>(this.gameObject, "imgBoss");
        level = Util.GetChildControl<Transform>(this.gameObject, "levelPlane/level").gameObject;
        Send.RegisterMsg(SendType.LevelComplete, LevelUp);
        InitLevel();
    }

    void OnDestroy()
    {
        Send.UnregisterMsg(SendType.LevelComplete, LevelUp);
    }
    private void InitLevel()
    {
        // Copies are made once, so the row length stays at the bossLevel read at startup.
        for (int i = 0; i < Singleton<LevelMgr>.Instance.bossLevel; i++)
        {
            GameObject go = Instantiate(level, level.transform.parent);
            levelProgressList.Add(go);
        }
        level.SetActive(false);
        Refresh();
    }
    public void Refresh()
    {
        txtLevel.text = "Lv " + Singleton<LevelMgr>.Instance.curLevel;
        int bossProgress = Singleton<LevelMgr>.Instance.BossProgress();
        imgBoss.gameObject.SetActive(bossProgress == 0);
        for (int i = 0; i < levelProgressList.Count; i++)
        {
            // Markers light from the left while the remaining progress is positive: with progress
            // 2 and five markers, the first two show and the rest hide. When BossProgress() is 0,
            // the boss image shows and every marker lights.
            Util.GetChildControl<Image>(levelProgressList[i], "Image").gameObject.SetActive(bossProgress > 0 || Singleton<LevelMgr>.Instance.BossProgress() == 0);
            bossProgress -= 1;
        }
    }
    /// <summary>
    /// Shows the banner for two seconds from the latest level-up; Refresh runs immediately.
    /// </summary>
    private void LevelUp(params object[] objs)
    {
        txtLevelUp.gameObject.SetActive(true);
        if (coDelay != null)
            StopCoroutine(coDelay);
        coDelay = StartCoroutine(Delay());
        Refresh();
    }
    /// <summary>
    /// Waits two seconds of scaled time, then hides the banner.
    /// </summary>
    private IEnumerator Delay() {
        yield return new WaitForSeconds(2);
        txtLevelUp.gameObject.SetActive(false);
        StopCoroutine(coDelay);
    }
}
