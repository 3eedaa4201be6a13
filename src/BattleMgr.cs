/*
 * Picks a layout name and camera framing from the screen's aspect ratio, and starts a battle by
 * starting the time and player managers, filling the object pool and counting the play.
 */
using UnityEngine;

public class BattleMgr : Singleton<BattleMgr> {

	public string phoneName;

	public void Init()
	{
		#region 屏幕适配
		AdaptScreen ();
		#endregion
	}

	public void Clear(){}

	private void AdaptScreen()
	{
		// 1.0f forces float division: 1536x2048 gives 0.75 (LevelIpad), 1080x1920 gives 0.5625
		// (Level), and 1125x2436 gives about 0.46 (LevelX).
		float aspect = 1.0f*Screen.width/Screen.height;
		Camera camera = GameObject.Find ("Main Camera").GetComponent<Camera>();
		if(aspect>=0.7)
		{
			phoneName = "LevelIpad";
			camera.transform.position = new Vector3 (0, -1, -10);
		}
		else if(aspect>=0.5)
		{
			phoneName = "Level";
		}
		else
		{
			phoneName = "LevelX";
			camera.transform.position = new Vector3 (0, 1.5f, -10);
			camera.orthographicSize = 8.5f;
		}
	}

	public void StartBattle()
	{
		Singleton<TimeMgr>.Instance.StartBattle ();
		Singleton<PlayerMgr>.Instance.StartBattle ();
		SingletonMonoBehavior<ObjectPool>.Instance.CreateObject ();

		//计次
		LocalSave.SetInt(TaskType.GameTimes, LocalSave.GetInt(TaskType.GameTimes, 0)+1);
	}

	public void OnQuitGame()
	{
		Send.SendMsg (SendType.QuitGame);
	}
}
