/*
 * Upgrade row that wires its click and shows its icon loaded by iconID. After the base Refresh, it
 * replaces the damage text with LevelValue followed by a fixed suffix.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class CoinGrade : BaseUpGrade
{
    public CoinGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        btnGrade.onClick.AddListener(OnUpGradeClick);
        imgIcon.gameObject.SetActive(true);
        imgIcon.sprite = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", gradeInfo.iconID.ToString());
    }

    public override void Refresh()
    {
        base.Refresh();
        txtLevel.text = gradeInfo.LevelValue().ToString() + " /次"; 
    }

}
