using UnityEngine;

/// <summary>
/// A factory that builds a TouchGrade for a given button object and its upgrade info.
/// </summary>
public class TouchGradeFactory : Creator
{
    public TouchGradeFactory()
    {

    }
    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new TouchGrade(_btnGO, _btnInfo);
    }
}
