/*
 * Base view for one upgrade row. The constructor finds the row's child buttons, texts and images
 * by path, fills the description, and hides both the description and the ad icon. Refresh asks the
 * UpGradeInfo to recompute, then paints the cost label according to its state. Subclasses wire the
 * click handler and override Refresh to change the level text. A click tries the upgrade and then
 * broadcasts ClickGrade with the row index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUpGrade 
{
    public UpGradeInfo gradeInfo;
    protected GameObject upGradeGO;
    protected Button btnGrade;
    protected Button btnSetting;
    protected Text txtDes;
    protected Text txtCost;
    protected Text txtLevel;
    protected Color32 colorLock;
    protected Color32 colorUnLock;
    protected Sprite iconSP;
    protected Image imgState;
    protected Image imgIcon;
    protected Image imgSetting;
    protected Image imgAD;

    public BaseUpGrade(GameObject _upGradeGO,UpGradeInfo _gradeInfo)
    {
        upGradeGO = _upGradeGO;
        gradeInfo = _gradeInfo;
        btnGrade = Util.GetChildControl<Button>(upGradeGO, "btnUpdate");
        btnSetting = Util.GetChildControl<Button>(upGradeGO, "btnSetting");
        // imgState and btnGrade are read from the same child, so they sit on one GameObject.
        imgState = Util.GetChildControl<Image>(upGradeGO, "btnUpdate");
        imgIcon = Util.GetChildControl<Image>(upGradeGO, "imgIcon");
        imgSetting = Util.GetChildControl<Image>(upGradeGO, "btnSetting");

        txtDes = Util.GetChildControl<Text>(upGradeGO, "txtDesc");
        txtLevel = Util.GetChildControl<Text>(upGradeGO, "txtLevel");
        txtCost = Util.GetChildControl<Text>(upGradeGO, "btnUpdate/txtCost");

        imgAD = Util.GetChildControl<Image>(upGradeGO, "btnUpdate/imgAd");

        // RGBA bytes: the dark teal is used for the Lock, Max and LevelNot states, and the bright
        // cyan for the UnLock state.
        colorLock = new Color32(2, 82, 89, 255);
        colorUnLock = new Color32(0, 232, 253, 255);
        
        txtDes.text = gradeInfo.btnDesc;

        txtDes.gameObject.SetActive(false);

        imgAD.gameObject.SetActive(false);

    }
    
    protected virtual void OnUpGradeClick()
    {
        // ClickGrade is sent after TryGradeUp whatever that call's outcome.
        gradeInfo.TryGradeUp();
        Send.SendMsg(SendType.ClickGrade, gradeInfo.index);
    }


    public virtual void Refresh()
    {
        // Reset to a visible cost and a hidden ad icon first, because only the LevelNot branch may
        // swap them.
        imgAD.gameObject.SetActive(false);
        txtCost.gameObject.SetActive(true);
        // The info is refreshed before Damage, upGradeState and CostGold are read, so the row
        // shows current values.
        gradeInfo.Refresh();
        txtLevel.text = "伤害 " +  gradeInfo.Damage();
        switch (gradeInfo.upGradeState)
        {
            case UpGradeState.Lock:
                txtCost.color = colorLock;
                
                txtCost.text = Singleton<ToolMgr>.Instance.AcCoin(gradeInfo.CostGold);
                break;
            case UpGradeState.UnLock:
                txtCost.color = colorUnLock;

                // Only the UnLock state raises TipComplete, and it does so on every Refresh while
                // that state lasts.
                Send.SendMsg(SendType.TipComplete, gradeInfo.index);
                txtCost.text = Singleton<ToolMgr>.Instance.AcCoin(gradeInfo.CostGold);
                break;
            case UpGradeState.Max:
                txtCost.text = "Max";
                txtCost.color = colorLock;
                break;
            case UpGradeState.LevelNot:
                txtCost.color = colorLock;
                txtCost.text = "等级 " + gradeInfo.unLockLevel +"解锁";
                // For IDs 2001 and 3001, the ad icon replaces the cost whenever their LOCKLEVEL_
                // key is not 1.
                if(gradeInfo.btnID == 2001)
                {
                    if( PlayerPrefs.GetInt("LOCKLEVEL_" +gradeInfo.btnID) != 1)
                    {
                        txtCost.gameObject.SetActive(false);
                        imgAD.gameObject.SetActive(true);
                    }
                   
                }
                else if (gradeInfo.btnID == 3001)
                {
                    if (PlayerPrefs.GetInt("LOCKLEVEL_" +gradeInfo.btnID) != 1)
                    {
                        txtCost.gameObject.SetActive(false);
                        imgAD.gameObject.SetActive(true);
                    }
                   
                }
                else
                {
                     // Other IDs show the ad only when the previous ID is already unlocked. For
                     // example, btnID 2003 needs LOCKLEVEL_2003 to differ from 1 and
                     // LOCKLEVEL_2002 to equal 1.
                     if (PlayerPrefs.GetInt("LOCKLEVEL_" + gradeInfo.btnID) != 1 && PlayerPrefs.GetInt("LOCKLEVEL_" + (gradeInfo.btnID -1)) == 1 )
                    {
                        txtCost.gameObject.SetActive(false);
                        imgAD.gameObject.SetActive(true);
                    }
                    else
                    {
                        txtCost.gameObject.SetActive(true);
                        imgAD.gameObject.SetActive(false);
                    }

                }
                
               
                break;
        }
    }

    public virtual void RefreshSpeed()
    {

    }

    /// <summary>
    /// Switches the row to its settings layout: the icon and upgrade button are hidden and the
    /// settings image is shown.
    /// </summary>
    protected void HideGradeInfo()
    {
        imgIcon.gameObject.SetActive(false);
        btnGrade.gameObject.SetActive(false);
        imgSetting.gameObject.SetActive(true);
    }
}
