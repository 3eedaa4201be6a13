/*
 * A music toggle in the settings list. It flips SettingsMgr.OpenMusic and swaps the on and off
 * sprites. Both music and sound volume are then applied from the new setting. The starting sprite
 * comes from the saved setting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SoundGrade : BaseUpGrade
{
    private Sprite SPOff;
    private Sprite SPOn;
    public SoundGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        SPOff = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn_music_off@2x");
        SPOn = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn_music_on@2x");
        HideGradeInfo();
        txtLevel.text = _gradeInfo.btnDesc;
        btnSetting.onClick.AddListener(OnBtnSettingClick);
        imgSetting.sprite = Singleton<SettingsMgr>.Instance.OpenMusic ? SPOn : SPOff;
    }
    private void OnBtnSettingClick()
    {
        if (Singleton<SettingsMgr>.Instance.OpenMusic)
        {
            Singleton<SettingsMgr>.Instance.OpenMusic = false;
            imgSetting.sprite = SPOff;
        }
        else
        {
            // The click sound plays only when turning music on, just before the flag flips.
            SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
            Singleton<SettingsMgr>.Instance.OpenMusic = true;
            imgSetting.sprite = SPOn;
        }
        // Both channels get volume 50, and the second argument is true when music is now off.
        SingletonMonoBehavior<SoundMgr>.Instance.SetMusicVol(50, !Singleton<SettingsMgr>.Instance.OpenMusic);
        SingletonMonoBehavior<SoundMgr>.Instance.SetSoundVol(50, !Singleton<SettingsMgr>.Instance.OpenMusic);
    }
    public override void Refresh()
    {
    }
}
