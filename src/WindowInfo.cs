/*
 * Inspector-set data for one window: type, open animation and duration, group, mask flag and
 * positions.
 */
using UnityEngine;

public class WindowInfo : MonoBehaviour 
{
	public WindowType windowType;
	public OpenAnimType animType;
	public bool closeOnEmpty;
	public bool mask;
	public int group;
	public float animTime = 0.3f;
	public Vector3 defaultPos = Vector3.zero;
	public Vector3 openPos = Vector3.zero;
}
