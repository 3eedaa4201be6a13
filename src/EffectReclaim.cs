/*
 * Hands its effect object back to ObjectPool delayTime seconds after every activation, so pooled
 * effects free themselves.
 */
using UnityEngine;
using System.Collections;

public class EffectReclaim : MonoBehaviour {

	public float delayTime = 1f;
	Coroutine coDelay;

	private void OnEnable()
	{
		coDelay = StartCoroutine (Delay ());
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds (delayTime);
		SingletonMonoBehavior<ObjectPool>.Instance.ReclaimObject (gameObject);
		StopCoroutine (coDelay);
	}
}
