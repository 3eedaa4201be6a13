/*
 * An upgrade button with an icon loaded by iconID that buys levels through the base click handler,
 * with its label showing the level value in hours.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class OffLineGrade : BaseUpGrade
{
    public OffLineGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        btnGrade.onClick.AddListener(OnUpGradeClick);
        imgIcon.gameObject.SetActive(true);
        imgIcon.sprite = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", gradeInfo.iconID.ToString());

    }

    public override void Refresh()
    {
        base.Refresh();
        // With a LevelValue of 4 the label reads "4 h", and it replaces whatever base.Refresh
        // wrote.
        txtLevel.text = gradeInfo.LevelValue().ToString() + " h";
    }
}
