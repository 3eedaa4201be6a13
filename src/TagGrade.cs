/*
 * Tag button that marks itself as the Grade section.
 */
using UnityEngine;

public class TagGrade : BaseTagBtn
{
    public override void Init()
    {
        base.Init();
        btnType = TagBtnType.Grade;
    }
}
