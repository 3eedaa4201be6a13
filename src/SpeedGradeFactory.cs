/*
 * Creator whose CreateUpGrade builds a SpeedGrade for the given row and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SpeedGradeFactory : Creator
{
    public SpeedGradeFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new SpeedGrade(_btnGO, _btnInfo);
    }
}
