/*
 * An ad-gated boost button. addMul 2 makes a "twice" speed boost and any other value a "thrice"
 * income boost. Its label shows the boost length as mm:ss. A ready click asks the platform for ad
 * -3 or -4, and a true result hands the button to UpGradeMgr.OnSpeedUpClick and tints the panel
 * cyan. The manager then drives the rest: RefreshSpeed sets readiness from the matching boost
 * state, SetTime counts the label down, and ResetTime restores the label and a white panel.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SpeedGrade : BaseUpGrade
{
    private Color32 speedColor = new Color32(37, 223, 249, 255);
    private bool isADReady;
    public int totalTime;

    private Image imgPanel;
    private TimeSpan timeSpan;
    private TimeSpan tempTS;
    public SpeedType speedType;
    public SpeedGrade(GameObject _upGradeGO, UpGradeInfo _gradeInfo) : base(_upGradeGO, _gradeInfo)
    {
        isADReady = true;
        imgPanel = upGradeGO.GetComponent<Image>();
        // speedTime is taken in seconds: 90 gives the label 01:30.
        timeSpan = new TimeSpan(0, 0, _gradeInfo.speedTime);
        speedType = gradeInfo.addMul == 2 ? SpeedType.twice : SpeedType.thrice;
        string speedHead = speedType == SpeedType.twice ? "加速 " : "收益 ";
        // Only TimeSpan.Minutes and Seconds are shown, so hours drop out: 3700 seconds displays as
        // 01:40.
        txtLevel.text = speedHead + timeSpan.Minutes.ToString("00") + ":" + timeSpan.Seconds.ToString("00");
        txtCost.gameObject.SetActive(false);
        imgAD.gameObject.SetActive(true);
        imgIcon.gameObject.SetActive(true);
        imgIcon.sprite = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", gradeInfo.iconID.ToString());
        btnGrade.onClick.AddListener(OnUpGradeClick);
        RefreshSpeed();
    }
    /// <summary>
    /// Ignored while the matching boost is already running (isADReady false). totalTime is reset to
    /// the full duration before the ad starts.
    /// </summary>
    protected override void OnUpGradeClick()
    {
        if (isADReady)
        {
            SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
            totalTime = (int)timeSpan.TotalSeconds;
            if (speedType == SpeedType.twice)
            {
                // Both branches assign the shared callback slot before requesting, differing only
                // in the ad request code.
                SingletonMonoBehavior<PlatformControl>.Instance.sdkCallBack = SpeedGradeCallBack;
                SingletonMonoBehavior<PlatformControl>.Instance.SDKCallBack(-3);
            }
            else
            {
                SingletonMonoBehavior<PlatformControl>.Instance.sdkCallBack = SpeedGradeCallBack;
                SingletonMonoBehavior<PlatformControl>.Instance.SDKCallBack(-4);
            }
        }
    }
    public void SpeedGradeCallBack(bool result)
    {
        if (result)
        {
            // A false result does nothing, so the button stays ready for another try.
            Reward(string.Empty);
        }
    }
    private void Reward(string str)
    {
        Singleton<UpGradeMgr>.Instance.OnSpeedUpClick(this);
        imgPanel.color = speedColor;
    }
    public override void Refresh()
    {

    }
    public override void RefreshSpeed()
    {
        // A twice button is blocked while the twice state is Speed, and a thrice button while the
        // thrice state is Coin; any other combination makes it ready.
        if (Singleton<UpGradeMgr>.Instance.speedSateTwice == SpeedSate.Speed && speedType == SpeedType.twice)
        {
            isADReady = false;
        }
        else if (Singleton<UpGradeMgr>.Instance.speedSateThrice == SpeedSate.Coin && speedType == SpeedType.thrice)
        {
            isADReady = false;
        }
        else {
            isADReady = true;
        }
        // The ad badge colour mirrors readiness, using the base class's unlock and lock colours.
        imgAD.color = isADReady ? colorUnLock : colorLock;
    }
    /// <summary>
    /// time is elapsed seconds. With totalTime 120 and time 30, the label shows "01:30".
    /// </summary>
    public void SetTime(int time)
    {
        string speedHead = speedType == SpeedType.twice ? "加速 " : "收益 ";
        tempTS = new TimeSpan(0, 0, totalTime - time);
        txtLevel.text = speedHead + tempTS.Minutes.ToString("00") + ":" + tempTS.Seconds.ToString("00");
    }

    public void ResetTime()
    {
        string speedHead = speedType == SpeedType.twice ? "加速 " : "收益 ";
        txtLevel.text = speedHead + timeSpan.Minutes.ToString("00") + ":" + timeSpan.Seconds.ToString("00");
        imgPanel.color = Color.white;
    }
}
