/*
 * An upgrade button whose icon comes from iconID, with a click passed straight to the base upgrade
 * handler.
 */
using UnityEngine;

public class SkinGrade : BaseUpGrade
{
    public SkinGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        imgIcon.sprite = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", gradeInfo.iconID.ToString());
        imgIcon.gameObject.SetActive(true);
        btnGrade.onClick.AddListener(OnUpGradeClick);
    }

    protected override void OnUpGradeClick()
    {
        base.OnUpGradeClick();
    }
}
