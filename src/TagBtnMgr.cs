/*
 * Keeps a horizontal tag scroll view in step with the section of level buttons currently in view.
 * When the grade-complete message arrives, it turns button counts from SimpleCreator into
 * normalized start positions for the Speed, Assist, Grade and Setting sections. Update then maps
 * the moving scroll position to a section and broadcasts JumpTag only when the section changes.
 * Tag clicks and tip jumps tween the scroll position, while tip and grade-click messages convert a
 * button index into a position and section. Init must run before Update, and Clear removes the
 * handlers Init registered.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 标签按钮管理类，让标签滚动条上的标签按钮显示关卡页面时的对应
/// </summary>
public class TagBtnMgr : MonoBehaviour
{

    GridLayoutGroup gridLayout;
    RectTransform contentRect;
    ScrollRect scrollRect;
    /// <summary>
    /// 关卡当前标签
    /// </summary>
    TagBtnType lastType;
    /// <summary>
    /// Recomputed on each check and compared with lastType, which holds the last section broadcast.
    /// </summary>
    TagBtnType curType;
    /// <summary>
    /// 回弹偏移量
    /// </summary>
    const float MOVE_OFFSET = 0.001f;
    /// <summary>
    /// 速度标签按钮归一化坐标
    /// </summary>
    float speedPos;
    /// <summary>
    /// 辅助标签按钮归一化坐标
    /// </summary>
    float assistPos;
    /// <summary>
    /// 柱状图标签按钮归一化坐标
    /// </summary>
    float gradePos;
    /// <summary>
    /// 设置标签按钮归一化坐标
    /// </summary>
    float settingPos;
    /// <summary>
    /// 单个标签按钮的归一化间隔
    /// </summary>
    float interval;

    public void Init()
    {
        scrollRect = transform.GetComponent<ScrollRect>();
        contentRect = Util.GetChildControl<RectTransform>(gameObject, "Content");
        gridLayout = Util.GetChildControl<GridLayoutGroup>(gameObject, "Content");
        lastType = TagBtnType.None;
        curType = TagBtnType.None;

        // Boundaries stay 0 until this message arrives, so before then any non-negative position
        // maps to Setting.
        Send.RegisterMsg(SendType.CompleteGrade,
                new BroadcastCallBack(CalcuItemInterval));
        Send.RegisterMsg(SendType.TagBtnClick, new BroadcastCallBack(OnTagBtnClick));
        Send.RegisterMsg(SendType.TipComplete, new BroadcastCallBack(OnTipComplete));
        Send.RegisterMsg(SendType.ClickGrade, new BroadcastCallBack(OnGradeClick));
        Send.RegisterMsg(SendType.JumpTip, new BroadcastCallBack(OnJumpTip));
    }

    public void Clear()
    {
        Send.UnregisterMsg(SendType.CompleteGrade,
                new BroadcastCallBack(CalcuItemInterval));
        Send.UnregisterMsg(SendType.TagBtnClick, new BroadcastCallBack(OnTagBtnClick));
        Send.UnregisterMsg(SendType.TipComplete, new BroadcastCallBack(OnTipComplete));
        Send.UnregisterMsg(SendType.ClickGrade, new BroadcastCallBack(OnGradeClick));
        Send.UnregisterMsg(SendType.JumpTip, new BroadcastCallBack(OnJumpTip));
    }

    void Update()
    {
        // A stationary view keeps its last section, so nothing needs rechecking.
        if (scrollRect.velocity == Vector2.zero)
            return;
        JumpTag();
    }

    /// <summary>
    /// 检测当前标签类型，并做出相应对应
    /// </summary>
    void JumpTag()
    {
        // The small nudge makes a position resting exactly on, or a hair short of, a boundary
        // count as the next section. For example, 0.2499 against a boundary of 0.25 becomes
        // 0.2509, which is Assist.
        float curPos = scrollRect.horizontalNormalizedPosition + MOVE_OFFSET;
        curType = GetTagType(curPos);
        if (curType != lastType)
        {
            lastType = curType;
            Send.SendMsg(SendType.JumpTag, curType);
        }
    }

    /// <summary>
    /// 通过归一化坐标得到标签按钮类型
    /// </summary>
    /// <param name="pos">归一化坐标</param>
    /// <returns></returns>
    TagBtnType GetTagType(float pos)
    {
        TagBtnType type = TagBtnType.None;
        // Thresholds ascend, so the first start position the value is below decides the section.
        // For example, with assistPos 0.15, a position of 0.1 is Speed.
        if (pos < assistPos)
        {
            type = TagBtnType.Speed;
        }
        else if (pos < gradePos)
        {
            type = TagBtnType.Assist;
        }
        else if (pos < settingPos)
        {
            type = TagBtnType.Grade;
        }
        else
        {
            type = TagBtnType.Setting;
        }
        return type;
    }

    /// <summary>
    /// 点击标签按钮
    /// </summary>
    void OnTagBtnClick(object[] objs)
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
        TagBtnType type = (TagBtnType)objs[0];
        float targetPos = 0;
        float duration = 0.5f;
        // Any other value, such as None, leaves targetPos at 0 and scrolls to the start.
        switch (type)
        {
            case TagBtnType.Speed:
                targetPos = speedPos;
                break;
            case TagBtnType.Assist:
                targetPos = assistPos;
                break;
            case TagBtnType.Grade:
                targetPos = gradePos;
                break;
            case TagBtnType.Setting:
                targetPos = settingPos;
                break;
        }
        scrollRect.DOHorizontalNormalizedPos(targetPos, duration);
    }

    /// <summary>
    /// 计算单个标签按钮的归一化间隔
    /// </summary>
    void CalcuItemInterval(object[] objs)
    {
        int spCount = Singleton<SimpleCreator>.Instance.speedBtnCount;
        int atCount = Singleton<SimpleCreator>.Instance.assistBtnCount;
        int gdCount = Singleton<SimpleCreator>.Instance.gradeBtnCount;
        int stCount = Singleton<SimpleCreator>.Instance.settingBtnCount;
        // One button's step as a fraction of content width, for example (100 cell + 20 spacing) /
        // 1200 = 0.1. Abs guards against a negative sizeDelta.
        interval = (gridLayout.cellSize.x + gridLayout.spacing.x) / Mathf.Abs(contentRect.sizeDelta.x);
        speedPos = 0;
        // Each section starts after the cumulative count of earlier buttons. With interval 0.05
        // and counts 3, 4 and 5, the starts are 0.15, 0.35 and 0.6.
        assistPos = spCount * interval;
        gradePos = (spCount + atCount) * interval;
        settingPos = (spCount + atCount + gdCount) * interval;
        // Re-evaluates the section against the new boundaries.
        JumpTag();

        // Scrolls to the Grade section and announces Grade immediately rather than waiting for
        // Update to detect it.
        Send.SendMsg(SendType.TagBtnClick, TagBtnType.Grade);
        Send.SendMsg(SendType.JumpTag, TagBtnType.Grade);
    }

    /// <summary>
    /// 动画跳转到指定提示位置
    /// </summary>
    void OnJumpTip(object[] objs)
    {
        // The payload must be a boxed float, or the cast throws.
        float targetPos = (float)objs[0];
        float duration = 0.5f;
        scrollRect.DOHorizontalNormalizedPos(targetPos, duration);
    }

    /// <summary>
    /// 显示提示后的回调
    /// </summary>
    void OnTipComplete(object[] objs)
    {
        // A button's index times the interval gives its normalized position; the payload must be a
        // boxed int.
        float curPos = interval * (int)objs[0];
        float nowPos = scrollRect.horizontalNormalizedPosition;
        float scale = 2f;
        // The tip is skipped when the button lies between about two intervals left and one
        // interval right of the view. For example, with interval 0.1 and view at 0.5, positions
        // inside (0.301, 0.599) are skipped.
        bool noShow = curPos > nowPos - interval * scale + MOVE_OFFSET
                            && curPos < nowPos + interval - MOVE_OFFSET;
        if (noShow)
            return;

        TagBtnType type = GetTagType(curPos);
        Send.SendMsg(SendType.ShowTip, type, curPos);
    }

    /// <summary>
    /// 点击关卡按钮，重置提示
    /// </summary>
    void OnGradeClick(object[] objs)
    {
        int index = (int)objs[0];
        // Uses the same index-to-position mapping as OnTipComplete, then resets the tip for the
        // clicked button's section.
        float curPos = interval * index;
        TagBtnType type = GetTagType(curPos);
        Send.SendMsg(SendType.ResetTip, type);
    }
}
