using UnityEngine;

/// <summary>
/// Factory for one kind of upgrade row.
/// </summary>
public abstract class Creator
{
    public abstract BaseUpGrade CreateUpGrade(GameObject _btnGO, UpGradeInfo _btnInfo);
}
