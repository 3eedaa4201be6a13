using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// An upgrade button with an icon from iconID whose label shows the damage for the current grade.
/// </summary>
public class TouchGrade : BaseUpGrade
{

    public TouchGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        btnGrade.onClick.AddListener(OnUpGradeClick);
        imgIcon.gameObject.SetActive(true);

        imgIcon.sprite = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", gradeInfo.iconID.ToString());
    }
    public override void Refresh()
    {
        base.Refresh();
        // Damage is (Grade + 1) × 1.5 cut to an int: grade 3 gives 6, and grade 0 gives 1.5 shown
        // as 1.
        txtLevel.text = "伤害 " + (int)((gradeInfo.Grade + 1) * 1.5f);
    }
}
