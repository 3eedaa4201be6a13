/*
 * A menu entry that swaps in the "moregame" sprite, hides the upgrade details and uses btnDesc as
 * its label; a click only plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MoreGrade : BaseUpGrade
{
    private Sprite SPMore;
    public MoreGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        SPMore = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "moregame");
        imgSetting.sprite = SPMore;
        HideGradeInfo();
        txtLevel.text = _gradeInfo.btnDesc;
        btnSetting.onClick.AddListener(OnBtnMoreClick);
    }
    /// <summary>
    /// Left empty so the base refresh never rewrites the btnDesc label set in the constructor.
    /// </summary>
    public override void Refresh()
    {
    }
    private void OnBtnMoreClick()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
    }
}
