/*
 * A vibration toggle in the settings list that flips SettingsMgr.OpenVibrate and swaps the on and
 * off sprites. The starting sprite comes from the saved setting. Unlike the music toggle, the
 * click sound plays in both directions.
 */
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
        btnSetting.onClick.AddListener(OnBtnSettingClick);
        imgSetting.sprite = Singleton<SettingsMgr>.Instance.OpenVibrate ? SPOn : SPOff;
    }
    /// <summary>
    /// Toggles OpenVibrate and swaps the icon. Turning it on vibrates once so the player feels the
    /// change.
    /// </summary>
    private void OnBtnSettingClick()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
        if (Singleton<SettingsMgr>.Instance.OpenVibrate)
        {
            Singleton<SettingsMgr>.Instance.OpenVibrate = false;
            imgSetting.sprite = SPOff;
        }
        else {
            // Vibrate is called while the flag is still false, before the setting is switched on.
            Handheld.Vibrate();
            Singleton<SettingsMgr>.Instance.OpenVibrate = true;
            imgSetting.sprite = SPOn;
        }
    }
    /// <summary>
    /// Empty so that base refresh never overwrites the btnDesc label.
    /// </summary>
    public override void Refresh()
    {
    }
}
