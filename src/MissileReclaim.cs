using UnityEngine;
using System.Collections;

/// <summary>
/// On the missile's sprite: once the missile is gone, lets the trail fade, then puts the sprite back
/// and returns the missile to the pool.
/// </summary>
public class MissileReclaim : MonoBehaviour {

	GameObject missile;

	void Awake()
	{
		missile = transform.parent.gameObject;
	}

	public void ScheduleDestroyLeftovers(bool pooled)
	{
		StartCoroutine (DestroyLeftovers (pooled));
	}

	IEnumerator DestroyLeftovers(bool pooled)
	{
		yield return new WaitForSeconds (GetComponent<TrailRenderer> ().time);
		if (!pooled) {
			Destroy (gameObject);
			yield break;
		}
		SingletonMonoBehavior<ObjectPool>.Instance.ReclaimObject (missile);
		transform.parent = missile.transform;
		transform.localPosition = Vector3.zero;
		GetComponent<Renderer> ().enabled = true;
	}
}
