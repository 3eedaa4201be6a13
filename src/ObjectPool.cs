/*
 * Keeps pooled copies of every ObjectType under holder objects named after the type plus "s".
 * CreateObject must run first: it prewarms one object per missile model, one per enemy colour
 * variant and two explosion effects, all inactive and ready. GetObject hands out a matching ready
 * object or grows the pool; ReclaimObject and ReclaimAll, the latter on the ReclaimStone message,
 * hide objects and mark them ready again. Names carry READY or NOTAVAILABLE to mirror isReady.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : SingletonMonoBehavior<ObjectPool> {
	
	int pooledAmount = 3;
	List<ObjectInfo> objList = new List<ObjectInfo>();    //物体列表
	int currentID = 0;    //我们一次从物体池中取多少个出来这个变量就是用来计算从物体池的哪个位置开始拿的
	bool lockPoolSize = false;    //是否锁定物体池的大小，如果锁定则总数不会超过max。否则会动态生成并塞进物体池

	void Start () {		
		Send.RegisterMsg (SendType.ReclaimStone, ReclaimAll);
	}
	
	void OnDestroy () {
		Send.UnregisterMsg (SendType.ReclaimStone, ReclaimAll);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CreateObject()
	{
		foreach (ObjectType type in System.Enum.GetValues(typeof(ObjectType))) 
		{			
			string name = type.ToString ();
			Transform go = new GameObject (name + "s").transform;
			go.parent = transform;

			int num = 0;
			switch (type) 
			{
			case ObjectType.Missile:
				// Counts come from the MissileMgr and StarMgr lists, so those must be filled
				// before this runs.
				num = SingletonMonoBehavior<MissileMgr>.Instance.missileInfos.Count;
				break;		
			case ObjectType.Enemy:
				num = SingletonMonoBehavior<StarMgr>.Instance.starInfos.Count;
				break;
			case ObjectType.ExplosionEffect: 
				num = 2;

				break;
			}

			// Indexes start at 1, matching prefab names such as Missile/Missile_1.
			for (int i = 1;i <= num; i++) 
			{
				if(type == ObjectType.Enemy)
				{
					// Enemies get one object per colour, 1 to ColorCount, loaded from Enemy_i_colorId.
					for (int colorId = 1; colorId <= SingletonMonoBehavior<StarMgr>.Instance.starInfos [i - 1].ColorCount; colorId++) 
					{
						GameObject pooledObject = Instantiate (Singleton<LocalAssetMgr>.Instance.Load_Prefab (name + "/" + name + "_" + i + "_" + colorId));
						pooledObject.transform.parent = go;
						pooledObject.SetActive (false);
						pooledObject.name = pooledObject.name.Replace ("(Clone)", "_READY");
						objList.Add (new ObjectInfo (i, colorId, pooledObject, type, true));
					}
				}else
				{
					GameObject pooledObject = Instantiate (Singleton<LocalAssetMgr>.Instance.Load_Prefab (name +"/" + name + "_" + i));
					pooledObject.transform.parent = go;
					pooledObject.SetActive (false);
					pooledObject.name = pooledObject.name.Replace ("(Clone)", "_READY");
					objList.Add (new ObjectInfo (i, 0, pooledObject, type, true));
				}
			}
		}
	}

	public GameObject GetObject (ObjectType type, int index, int colorID = 0){
		for (int i = 0; i < objList.Count; i ++) {
			// Scanning starts at currentID and wraps, spreading use round-robin: with 5 objects
			// and currentID 3 it checks 3, 4, 0, 1, 2, and a match at 4 sets currentID to 0.
			int ID = (currentID + i) % objList.Count;
			ObjectInfo info = objList [ID];
			if(!info.go.activeInHierarchy && info.objectType == type && info.isReady && info.index == index && info.colorID == colorID){
				currentID = (ID + 1) % objList.Count;	//定位下一个要用的对象
				info.isReady = false;
				info.go.name = info.go.name.Replace ("READY", "NOTAVAILABLE");
				return info.go;
			}
		}

		if(!lockPoolSize){
			// A new object is marked not ready and keeps the prefab's active state, so the caller
			// activates it; its holder is looked up by name, so CreateObject must have made it.
			string path = type == ObjectType.Enemy ? type + "/" + type + "_" + index + "_" + colorID : type + "/" + type + "_" + index;
			GameObject obj = Singleton<LocalAssetMgr>.Instance.Load_Prefab (path);
			GameObject newObj = Instantiate (obj);
			newObj.transform.parent = transform.Find (type.ToString () + "s");
			newObj.name = newObj.name.Replace ("(Clone)", "_NOTAVAILABLE");
			objList.Add (new ObjectInfo(index, colorID, newObj, type, false));
			return newObj;
		}
		return null;
	}

	/// <summary>
	/// Moves each active object back under its holder and resets its rotation before hiding it and
	/// marking it ready, as ReclaimObject does.
	/// </summary>
	public void ReclaimAll(params object[] objs){
		for(int i = 0;i < objList.Count;i ++){
			// Only active objects are reset; inactive ones keep their current ready flag.
			if(objList[i].go.activeInHierarchy){
				objList[i].go.transform.parent = transform.Find (objList [i].objectType.ToString () + "s");
				objList[i].go.transform.eulerAngles = Vector3.zero;		//还原旋转角度
				objList[i].go.SetActive(false);
				objList[i].go.name = objList[i].go.name.Replace ("NOTAVAILABLE", "READY");
				objList[i].isReady = true;
			}
		}
	}

	/// <summary>
	/// Hides first, then marks every list entry holding this object ready; an object not in the
	/// list is only hidden.
	/// </summary>
	public void ReclaimObject(GameObject _go){
		_go.SetActive (false);
		for(int i = 0;i < objList.Count;i ++){
			if(objList[i].go == _go){
				objList[i].go.name = objList[i].go.name.Replace ("NOTAVAILABLE", "READY");
				objList[i].isReady = true;
			}
		}
	}

	public Transform FindParent(Transform child, string tag)
	{
		// When no ancestor has the tag the root comes back, not null.
		if (child.parent == null) 
		{
			return child;
		}

		// The child's own tag is never checked; the search starts at its parent.
		if (child.parent.tag == tag) 
		{
			return child.parent;
		} 
		else 
		{
			return FindParent (child.parent, tag);
		}
	}
}

/// <summary>
/// One pooled object with its model index, colour (0 for non-enemies) and type; isReady marks it
/// free to hand out.
/// </summary>
public class ObjectInfo
{
	public int index;
	public int colorID;
	public GameObject go;
	public ObjectType objectType;
	public bool isReady;

	public ObjectInfo(int _index, int _colorID, GameObject _go, ObjectType _objectType, bool _isReady)
	{
		index = _index;
		colorID = _colorID;
		go = _go;
		objectType = _objectType;
		isReady = _isReady;
	}
}
