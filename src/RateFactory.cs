/*
 * Creator whose CreateUpGrade builds a RateGrade for the given row and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class RateFactory : Creator
{
    public RateFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new RateGrade(_btnGO, _btnInfo);
    }
}
