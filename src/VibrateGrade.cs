using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class VibrateGrade : BaseUpGrade
{
    private Sprite SPOff;
    private Sprite SPOn;
    public VibrateGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        SPOff = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn_vibrate_off@2x");
        SPOn = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn_vibrate_on@2x");
        HideGradeInfo();
        txtLevel.text = _gradeInfo.btnDesc;
        btnSetting.onClick.AddListener(OnBtnSettingClcik);
        // The icon reflects the stored setting at creation time.
        imgSetting.sprite = Singleton<SettingsMgr>.Instance.OpenVirate ? SPOn : SPOff;
    }
    /// <summary>
    /// Toggles OpenVirate and swaps the icon. Turning it on vibrates once so the player feels the
    /// change.
    /// </summary>
    private void OnBtnSettingClcik()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
        if (Singleton<SettingsMgr>.Instance.OpenVirate)
        {
            Singleton<SettingsMgr>.Instance.OpenVirate = false;
            imgSetting.sprite = SPOff;
        }
        else {
            Handheld.Vibrate();
            Singleton<SettingsMgr>.Instance.OpenVirate = true;
            imgSetting.sprite = SPOn;
        }
    }
    public override void Refresh()
    {
    }
}
