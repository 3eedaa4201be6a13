/*
 * A menu entry that shows the "rank" sprite, hides the upgrade details and uses btnDesc as its
 * label; a click only plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RankGrade : BaseUpGrade
{
    private Sprite SPRank;
    public RankGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        SPRank = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "rank");
        imgSetting.sprite = SPRank;
        HideGradeInfo();
        txtLevel.text = _gradeInfo.btnDesc;
        btnSetting.onClick.AddListener(OnBtnRankClick);
    }
    /// <summary>
    /// Empty so that base refresh logic never overwrites the btnDesc label.
    /// </summary>
    public override void Refresh()
    {
    }
    private void OnBtnRankClick()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
    }
}
