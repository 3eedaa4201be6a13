/*
 * Builds the upgrade strip and keeps it current. Init sets up the strip and tabs, makes one
 * GradeItem row per upgrade entry, finds the collection panel and button, and subscribes to
 * messages. Refresh re-evaluates every row and then tells the tabs through RefrshTag. It runs on a
 * clicked upgrade, and from Update whenever gold or level has changed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The upgrade window: builds one row per upgrade entry in the strip, keeps the rows current,
/// and opens the collection popup and button.
/// </summary>
public class MainWindow : BaseWindowWrapper<MainWindow>
{
    public List<BaseUpGrade> gradeList = new List<BaseUpGrade>();
    private CollectionProxy collectionProxy;
    private GameObject openCollectionGO;
    /// <summary>
    /// Gold and level as of the last Refresh; Update compares the live values against these two.
    /// </summary>
    private int shownGold;
    private int shownLevel;

    public void Init()
    {
        Util.GetChildControl<TagBtnMgr>(gameObject, "ScrollView").Init();
        foreach (Transform tag in Util.GetChildControl<Transform>(gameObject, "Tags"))
        {
            tag.GetComponent<BaseTagBtn>().Init();
        }
        Transform content = Util.GetChildControl<Transform>(gameObject, "ScrollView/Content");
        GameObject itemPrefab = Singleton<LocalAssetMgr>.Instance.Load_Prefab("UI/GradeItem");
        List<UpGradeInfo> infoList = Singleton<UpGradeMgr>.Instance.gradeInfoList;
        for (int i = 0; i < infoList.Count; i++)
        {
            GameObject item = Instantiate(itemPrefab, content);
            // Each row is named after its btnID, so it can be found by that id.
            item.name = infoList[i].btnID.ToString();
            gradeList.Add(Singleton<SimpleCreator>.Instance.CreateGrade(item, infoList[i]));
        }
        // The panel and the button are siblings of this window under its parent, not its children.
        collectionProxy = Util.GetChildControl<CollectionProxy>(transform.parent.gameObject, "CollectionPanel");
        openCollectionGO = Util.GetChildControl<Transform>(transform.parent.gameObject, "btnOpenCollection").gameObject;
        Send.RegisterMsg(SendType.ClickGrade, Refresh);
        Send.RegisterMsg(SendType.OpenCollectionPanel, OpenCollectionPanel);
        Send.RegisterMsg(SendType.LevelComplete, LevelComplete);
        // This first Refresh sets the shown values and row states before CompleteGrade is sent.
        Refresh();
        Send.SendMsg(SendType.CompleteGrade);
    }

    void Update()
    {
        // Gold and level have no message of their own, so the rows follow them here.
        if (shownGold != Singleton<CurrencyMgr>.Instance.Gold || shownLevel != Singleton<LevelMgr>.Instance.curLevel)
        {
            Refresh();
        }
    }

    void Refresh(params object[] objs)
    {
        shownGold = Singleton<CurrencyMgr>.Instance.Gold;
        shownLevel = Singleton<LevelMgr>.Instance.curLevel;
        for (int i = 0; i < gradeList.Count; i++)
        {
            gradeList[i].Refresh();
        }
        Send.SendMsg(SendType.RefrshTag);
    }

    void OpenCollectionPanel(params object[] objs)
    {
        collectionProxy.gameObject.SetActive(true);
        // The sender must pass a CollectType as the first argument, or the cast fails.
        collectionProxy.SetCollectType((CollectType)objs[0]);
    }

    void LevelComplete(params object[] objs)
    {
        // Only shows the collect button; nothing in this class hides it again.
        openCollectionGO.SetActive(true);
    }
}
