/*
 * Creator whose CreateUpGrade builds a RankGrade for the given row and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class RankFactory : Creator
{
    public RankFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new RankGrade(_btnGO, _btnInfo);
    }


}
