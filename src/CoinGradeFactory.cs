/*
 * Creator whose CreateUpGrade builds a CoinGrade for the given row and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class CoinGradeFactory : Creator
{
    public CoinGradeFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new CoinGrade(_btnGO, _btnInfo);
    }

}
