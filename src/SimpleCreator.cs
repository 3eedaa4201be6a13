/*
 * Singleton that maps an upgrade info's btnType to a concrete factory, builds the row view through
 * it, and tallies how many rows of each group were made. Speed counts toward speed. Coin, Circle,
 * Touch and OffLine count toward assist, Skin toward grade, and Vibrate, Sound, Rank, Rate and
 * More toward setting.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SimpleCreator : Singleton<SimpleCreator>
{
    /// <summary>
    /// These counters only grow, so building the same rows again counts them a second time.
    /// </summary>
    public int speedBtnCount;
    public int assistBtnCount;
    public int gradeBtnCount;
    public int settingBtnCount;

    public BaseUpGrade CreateGrade(GameObject _obj,UpGradeInfo _gradeInfo)
    {
        // A new factory object is made on every call.
        Creator creator = null;
        switch (_gradeInfo.btnType)
        {
            case BtnType.Speed:
                creator = new SpeedGradeFactory();
                speedBtnCount ++;
                break;
            case BtnType.Coin:
                creator = new CoinGradeFactory();
                assistBtnCount++;
                break;
            case BtnType.Circle:
                creator = new CircleGradeFactory();
                assistBtnCount++;
                break;
            case BtnType.Touch:
                creator = new TouchGradeFactory();
                assistBtnCount++;
                break;
            case BtnType.OffLine:
                creator = new OffLineGradeFactory();
                assistBtnCount++;
                break;
            case BtnType.Skin:
                creator = new SkinGradeFactory();
                gradeBtnCount++;
                break;
            case BtnType.Vibrate:
                creator = new VibrateFactory();
                settingBtnCount++;
                break;
            case BtnType.Sound:
                creator = new SoundGradeFactory();
                settingBtnCount++;
                break;
            case BtnType.Rank:
                creator = new RankFactory();
                settingBtnCount++;
                break;
            case BtnType.Rate:
                creator = new RateFactory();
                settingBtnCount++;
                break;
            case BtnType.More:
                creator = new MoreFactory();
                settingBtnCount++;
                break;
        }
        // An unmapped btnType leaves creator null and is logged with its name.
        if (creator == null)
        {
            Debug.LogError("btnType :" + _gradeInfo.btnType + " is no exist!");
        }
        // The returned row comes from the chosen factory's CreateUpGrade.
        return creator.CreateUpGrade(_obj, _gradeInfo);
    }
}
