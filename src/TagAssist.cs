using UnityEngine;

/// <summary>
/// The assist tab button, which sets its type only after the base Init has run.
/// </summary>
public class TagAssist : BaseTagBtn
{
    public TagAssist() {

	}
    public override void Init() {
        base.Init();
        btnType = TagBtnType.Assist;
    }

}
