/*
 * Drives one tab button that is wired to a message bus through Init and Clear, which must be
 * called in pairs. A click broadcasts JumpTag to every tab; the tab whose type matches shows the
 * chosen sprite and the others show the unchosen one. A ShowTip message can light this tab's tip
 * marker and store a scroll position. A later click sends that position instead of the tab's type.
 * RefrshTag hides the marker once no upgrade in the main window's list for this tab is still
 * UnLock. Subclasses set btnType after base.Init, so Init itself never reads it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BaseTagBtn : MonoBehaviour
{
    private Button btnTag;
    /// <summary>
    /// Scroll position carried by the last accepted ShowTip; only read while isTip is true.
    /// </summary>
    private float tipPos;
    private bool isTip;
    protected Image imgTag;
    protected GameObject tipGO;
    protected TagBtnType btnType;
    private Sprite spChoose;
    private Sprite spUnChoose;
    /// <summary>
    /// Set once the tip has been consumed by selecting this tab; while set, further ShowTip
    /// messages for this tab are ignored until a ResetTip for the same type arrives.
    /// </summary>
    private bool isSend;

	public virtual void Init() {
        isSend = false;
        btnTag = transform.GetComponent<Button>();
        imgTag= transform.GetComponent<Image>();
        tipGO = transform.Find("imgTip").gameObject;
        isTip = false;
        spChoose = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn02_bg01@2x");
        spUnChoose = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn02_bg02@2x");
        btnTag.onClick.AddListener(OnBtnTagClick);
        Send.RegisterMsg(SendType.ShowTip, OnShowTip);
        Send.RegisterMsg(SendType.ResetTip, OnResetTip);
        Send.RegisterMsg(SendType.RefrshTag, OnRefrshTag);
        Send.RegisterMsg(SendType.JumpTag, OnScrollPosChange);
    }
    public void Clear() {
        btnTag.onClick.RemoveListener(OnBtnTagClick);
        Send.UnregisterMsg(SendType.ShowTip, OnShowTip);
        Send.UnregisterMsg(SendType.ResetTip, OnResetTip);
        Send.UnregisterMsg(SendType.RefrshTag, OnRefrshTag);
        Send.UnregisterMsg(SendType.JumpTag, OnScrollPosChange);

    }
    /// <summary>
    /// The type or tip message goes out before JumpTag because JumpTag comes back to this same
    /// button and clears isTip; sent the other way round, the tip jump would never be sent.
    /// </summary>
    protected virtual void OnBtnTagClick(){
        if (!isTip ) {
            Send.SendMsg(SendType.TagBtnClick, btnType);
        }
        else {
            Send.SendMsg(SendType.JumpTip, tipPos);
        }
        Send.SendMsg(SendType.JumpTag, btnType);
    }
    protected virtual void OnScrollPosChange(params object[] objs)
    {
        TagBtnType otherType = (TagBtnType)objs[0];
        if (otherType == btnType)
        {
            if (isTip) {
                isTip = false;
                isSend = true;
                tipGO.SetActive(false);
            }
            imgTag.sprite = spChoose;
        }
        else
        {
            imgTag.sprite = spUnChoose;
        }
    }
    /// <summary>
    /// objs[1] must be a boxed float, or the unboxing cast throws InvalidCastException.
    /// </summary>
    protected void OnShowTip(params object[] objs) {
        TagBtnType type = (TagBtnType)objs[0];
        if ( btnType == type && !isSend)
        {
            tipPos = (float)objs[1];
            tipGO.SetActive(true);
            isTip = true;
        }
    }
    private void OnResetTip(params object[] objs) {
        TagBtnType type = (TagBtnType)objs[0];
        if (btnType == type)
        {
            isSend = false;
        }
    }
    /// <summary>
    /// Returns early while any upgrade of this tab's type is UnLock, so the marker stays; it is
    /// hidden only when none match, including when the list is empty.
    /// </summary>
    private void OnRefrshTag(params object[] objs) {
        System.Collections.Generic.List<BaseUpGrade> list = BaseWindowWrapper<MainWindow>.Instance.gradeList;
        for (int i = 0; i < list.Count; i++)
        {
            UpGradeInfo info = list[i].gradeInfo;
            if(info.tagBtnType == btnType)
            {
                if (info.upGradeState == UpGradeState.UnLock) {
                    return;
                }
            }
        }
        tipGO.SetActive(false);
    }
}
