/*
 * A menu entry that shows the "like" sprite, hides the upgrade details and uses btnDesc as its
 * label; a click only plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RateGrade : BaseUpGrade
{
    private Sprite SPRate;
    public RateGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        SPRate = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "like");
        imgSetting.sprite = SPRate;
        HideGradeInfo();
        txtLevel.text = _gradeInfo.btnDesc;
        btnSetting.onClick.AddListener(OnBtnRateClick);
    }
    /// <summary>
    /// Empty so the base refresh never touches this entry's label or sprite.
    /// </summary>
    public override void Refresh()
    {
    }
    private void OnBtnRateClick()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
    }
}
