/*
 * A launcher point that fires pooled missiles: each missile first heads for a FirstTarget marker
 * placed nodeOffset away in the node's direction, optionally jittered, then switches to the real
 * target. SetData supplies grade, damage and speed multiplier, which pick the missile model and
 * are passed on to it.
 */
using UnityEngine;

public class LaunchNode : MonoBehaviour {

	public float nodeOffset = 0.0f;
	public float randomX = 0;
	public float randomY = 0;
	public bool randomTarget;
	public bool autoFire;
	public GameObject firstTarget;
	public LaunchNodeType nodeType;
	private Vector2 targetPos;
	public int launchIndex;
	private int grade;
	private int damage;
	private int speedMul = 1;

	void Start()
	{
		Init ();
	}

	public void Init()
	{
		// Each Init call creates a new marker; Start already calls it once.
		firstTarget = new GameObject ("FirstTarget");
		firstTarget.transform.parent = transform;

		switch (nodeType) 
		{
		case LaunchNodeType.up:
			// targetPos is a world position cached now, so RandomTarget jitters around where the
			// marker was first placed.
			targetPos = new Vector2(transform.position.x, transform.position.y+nodeOffset);
			break;
		case LaunchNodeType.bttom:
			targetPos = new Vector2(transform.position.x, transform.position.y-nodeOffset);
			break;
		case LaunchNodeType.left:
			targetPos = new Vector2(transform.position.x-nodeOffset, transform.position.y);
			break;
		case LaunchNodeType.right:
			targetPos = new Vector2(transform.position.x+nodeOffset, transform.position.y);
			break;
		}

		firstTarget.transform.position = targetPos;
	}

	public void Fire(GameObject target)
	{
		if (randomTarget) 
		{
			RandomTarget ();
		}

		if (target) {
			// Launcher 1 always uses missile model 1; others use the highest model unlocked at
			// this grade.
			int useIndex = launchIndex == 1 ? 1 : SingletonMonoBehavior<MissileMgr>.Instance.CanUseIndex (grade);
			GameObject go = SingletonMonoBehavior<ObjectPool>.Instance.GetObject (ObjectType.Missile, useIndex);
			if (go) {
				MissileCtrl mc = go.GetComponent <MissileCtrl> ();
				go.transform.position = transform.position;
				// Target and data are set before SetActive, since MissileCtrl.OnEnable resets only
				// the steering state.
				mc.SetTarget (firstTarget, target, true);
				mc.SetData (damage, speedMul);
				go.SetActive (true);
			}
		}
	}

	public void RandomTarget()
	{
		// Abs keeps the Range bounds ordered if inspector values are negative.
		float x = Mathf.Abs (randomX);
		float y = Mathf.Abs (randomY);
		firstTarget.transform.position = new Vector3 (targetPos.x + Random.Range (-x, x), targetPos.y + Random.Range (-y, y));
	}

	public void SetData( int _grade, int _damage, int _speedMul )
	{
		grade = _grade;
		damage = _damage;
		speedMul = _speedMul;
	}
}
