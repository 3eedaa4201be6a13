/*
 * Tag button that marks itself as the Speed section.
 */
using UnityEngine;

public class TagSpeed : BaseTagBtn
{
    public override void Init()
    {
        base.Init();
        btnType = TagBtnType.Speed;
    }
}
