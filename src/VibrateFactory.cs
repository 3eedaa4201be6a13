using UnityEngine;

/// <summary>
/// A factory that creates a VibrateGrade for the given button object and info.
/// </summary>
public class VibrateFactory : Creator
{
    public VibrateFactory()
    {

    }
    public override BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo)
    {
        return new VibrateGrade(_btnGO, _btnInfo);
    }
}
