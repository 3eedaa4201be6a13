/*
 * A static message hub that keeps one multicast delegate per SendType. SendMsg calls every
 * registered callback in registration order with the sender's arguments. Registering the same
 * method twice makes it run twice.
 */
using System.Collections.Generic;

public delegate void BroadcastCallBack(params object[] objs);

/// <summary>
/// Message hub: listeners register per SendType and get the sender's arguments.
/// </summary>
public static class Send
{
	private static Dictionary<SendType, BroadcastCallBack> msgMap = new Dictionary<SendType, BroadcastCallBack>();

	public static void RegisterMsg(SendType type, BroadcastCallBack callBack)
	{
		BroadcastCallBack old;
		msgMap.TryGetValue(type, out old);
		// For a new type old is null, and null + callBack gives callBack alone.
		msgMap[type] = old + callBack;
	}

	public static void UnregisterMsg(SendType type, BroadcastCallBack callBack)
	{
		BroadcastCallBack old;
		if (msgMap.TryGetValue(type, out old))
		{
			msgMap[type] = old - callBack;
		}
	}

	public static void SendMsg(SendType type, params object[] objs)
	{
		BroadcastCallBack callBack;
		// Once every callback is unregistered the entry holds null, hence the null check.
		if (msgMap.TryGetValue(type, out callBack) && callBack != null)
		{
			callBack(objs);
		}
	}
}

public enum SendType
{
	AddSpeed,
	ClickGrade,
	Collection,
	CompleteGrade,
	CreateLaunch,
	Double,
	GradeUp,
	Information,
	JumpTag,
	JumpTip,
	LevelComplete,
	LevelFail,
	OpenCollectionPanel,
	QuitGame,
	ReclaimStone,
	RefrshTag,
	ResetTip,
	ScoreChange,
	ShowTip,
	StoneCountChange,
	StoneDestroy,
	StopSpeed,
	TagBtnClick,
	TaskValueChange,
	TipComplete,
}
