/*
 * Creator whose CreateUpGrade builds an OffLineGrade for the given row object and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OffLineGradeFactory : Creator
{
    public OffLineGradeFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new OffLineGrade(_btnGO, _btnInfo);
    }


}
