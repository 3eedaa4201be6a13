/*
 * Creator whose CreateUpGrade builds a MoreGrade for the given row and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class MoreFactory : Creator
{
    public MoreFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new MoreGrade(_btnGO, _btnInfo);
    }


}
