/*
 * Upgrade row capped at grade 7. Clicks at or above the cap are ignored, and Refresh forces a Max
 * label there and shows LevelValue minus one in place of the damage text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class CircleGrade : BaseUpGrade
{
    private const int MAX_LEVEL = 7;
    public CircleGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) :base(_upGradeGO,_gradeInfo)
    {
        btnGrade.onClick.AddListener(OnUpGradeClick);
        imgIcon.gameObject.SetActive(true);

        // The icon sprite is loaded from the UI set by the row's iconID.
        imgIcon.sprite = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", gradeInfo.iconID.ToString());
    }

    protected override void OnUpGradeClick()
    {
        if (gradeInfo.Grade >= MAX_LEVEL)
        {
            return;
        }
        base.OnUpGradeClick();
    }

    public override void Refresh()
    {
        base.Refresh();
        if(gradeInfo.Grade >= MAX_LEVEL)
        {
            txtCost.text = "Max";
            txtCost.color = colorLock;
        }

        // For example, a LevelValue of 3 displays as 2.
        txtLevel.text =( gradeInfo.LevelValue() -1) .ToString();
    }
}
