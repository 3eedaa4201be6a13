/*
 * Creator whose CreateUpGrade builds a SoundGrade for the given row object and info.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SoundGradeFactory : Creator
{
    public SoundGradeFactory()
    {

    }

    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new SoundGrade(_btnGO, _btnInfo);
    }


}
