/*
 * Creator whose CreateUpGrade builds a SkinGrade for the given row and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SkinGradeFactory : Creator
{
    public SkinGradeFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new SkinGrade(_btnGO, _btnInfo);
    }


}
