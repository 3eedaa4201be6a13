/*
 * Drives one stone enemy: it sinks to local Y 0 over 90 seconds while its sprite spins, takes
 * health and strength from the current level, and on each hit loses health, pays gold and flashes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class EnemyProxy : MonoBehaviour {

	public Transform sprite;
	public Transform leftBottom;
	public Transform rightTop;
	bool isHit = false;
	Coroutine coEffect;
	public int health = 5;
	public int maxHealth = 5;
	public float scale = 1f;
	public float strong = 1f;

	void Awake()
	{
		sprite = Util.GetChildControl <Transform> (gameObject, "Sprite");
		leftBottom = Util.GetChildControl <Transform> (gameObject, "leftBottom");
		rightTop = Util.GetChildControl <Transform> (gameObject, "rightTop");
	}

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3 (scale,scale, scale);
		transform.DOLocalMoveY (0, 90, false);
	}

	private void Update()
	{
		// Turns 0.5 degrees per frame, so spin speed follows frame rate.
		sprite.eulerAngles -= new Vector3(0f, 0f, 0.5f);
	}

	public void Init()
	{
		health = Singleton<LevelMgr>.Instance.GetStoneHealth ();
		maxHealth = health;
		// Every bossLevel-th level is 10% stronger, e.g. level 8 with bossLevel 4 gives 8.8
		// instead of 8; strong later shrinks missile explosion craters.
		strong = Singleton<LevelMgr>.Instance.BossProgress () == 0 ? Singleton<LevelMgr>.Instance.curLevel * 1.1f: Singleton<LevelMgr>.Instance.curLevel;
		isHit = false;

		Util.GetChildControl <TextMesh> (gameObject, "txtHealth").text = health.ToString ();
	}

	public void Hurt(int damage)
	{
		// Health may go below zero; nothing here removes the stone, which happens through
		// CoreDestroy's StoneDestroy message.
		health -= damage;

		Singleton<CurrencyMgr>.Instance.Gold += Singleton<CurrencyMgr>.Instance.AddGold ();

		Util.GetChildControl <TextMesh> (gameObject, "txtHealth").text = health.ToString ();
		coEffect = StartCoroutine (HurtEffect ());
	}

	public void CoreDestroy()
	{
		Send.SendMsg (SendType.StoneDestroy, gameObject, true);
	}

	IEnumerator HurtEffect()
	{
		// isHit keeps a second hit from starting an overlapping flash; the running one lasts three
		// white and green cycles of 0.2 s each.
		if (isHit) {
			yield break;
		}
		if (sprite.GetComponent<MeshRenderer> () == null) {
			yield break;
		}
		isHit = true;
		for (int i = 0; i < 3; i++) 
		{
			sprite.GetComponent<Renderer> ().material.color = Color.white;
			yield return new WaitForSeconds (0.1f);
			sprite.GetComponent<Renderer> ().material.color = Color.green;
			yield return new WaitForSeconds (0.1f);
		}
		sprite.GetComponent<Renderer> ().material.color = Color.white;
		isHit = false;
		StopCoroutine (coEffect);
	}
}
