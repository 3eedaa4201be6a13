/*
 * Creator whose CreateUpGrade builds a CircleGrade for the given row and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class CircleGradeFactory : Creator
{
    public CircleGradeFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new CircleGrade(_btnGO, _btnInfo);
    }


}
