/*
 * Tag button that marks itself as the Setting section.
 */
using UnityEngine;

public class TagSetting : BaseTagBtn
{
    public override void Init()
    {
        base.Init();
        btnType = TagBtnType.Setting;
    }
}
