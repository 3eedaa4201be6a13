/*
 * Steers one pooled missile with a proportional controller, first toward an initial waypoint and
 * then the main target, falling back to the first stone in SpawnEnemyProxy. Touching an Edge
 * collider starts a per-frame test of the stone's alpha texture under the missile; a solid pixel
 * hurts the stone, while touching a Core destroys it. GracefullyDestroyMissile then spawns a sized
 * explosion, leaves the trail sprite behind and hides or destroys the missile. SetTarget and
 * SetData must come before activation.
 */
using UnityEngine;
using Destructible2D;

public class MissileCtrl : MonoBehaviour {

	public GameObject target ;
	public GameObject mainTarget ;
	public GameObject childSpriteGameObject;

	public float maxSpeed = 0.32f;
	private float m_maxSpeed;
	public float initialTargetChangeTimer = 0.5f;
	public bool usingObjectPool = true;
	public bool isTrackingInitialTarget;
	public float kProportionalConst = 0.55f;
	private float stoneStrong = 0;

	//Steering private values.
	private float targetChangeTimer;
	private Vector2 subValue;
	private Vector2 desiredVelocity;
	private Vector2 error;
	private Vector2 currentVelocity;
	private Vector2 sForce;
	private bool isHit = false;
	private GameObject hitEnemy;
	int damage = 1;

	void Awake(){
		childSpriteGameObject =  Util.GetChildControl <Transform> (gameObject, "MissileSprite").gameObject;
		//Set maxSpeed to whatever maxSpeed ended up
		//get changed to in the object pool or via the inspector pane,
		//here and not in Start, which runs after the first launch's SetData
		m_maxSpeed = maxSpeed; 
	}

	void OnEnable(){		
		//Reset Steering private values.
		targetChangeTimer = initialTargetChangeTimer;
		desiredVelocity = Vector2.zero;
		subValue = Vector2.zero;
		error = Vector2.zero;
		currentVelocity = Vector2.zero;
		isHit = false;
		stoneStrong = 0;

		// Clearing the trail stops a reused missile drawing a streak from where it last ended.
		childSpriteGameObject.GetComponent <TrailRenderer>().Clear();
	}

	void Start () {
		targetChangeTimer = initialTargetChangeTimer;
	}

	void Update () {
		
		//Main code, magic stuff that makes the missiles just work
		if (target != null && target.activeInHierarchy) {

			if (isTrackingInitialTarget) {
			
				// After initialTargetChangeTimer seconds on the waypoint the missile switches to
				// mainTarget.
				if (targetChangeTimer >= 0) {
					targetChangeTimer -= Time.deltaTime;
				} else {
					targetChangeTimer = initialTargetChangeTimer;
					target = mainTarget;
					isTrackingInitialTarget = false;
				}
			}

			// mainTarget may be null, so the switch can leave the missile without a target this
			// frame.
			if (!target) 
			{
				return;
			}
			subValue = target.transform.position - transform.position;
			subValue.Normalize ();
			// Velocity eases toward full speed along the direction: each frame it gains
			// kProportionalConst times the gap times deltaTime, so the missile curves rather than
			// turning at once.
			desiredVelocity = subValue * m_maxSpeed;
			error = desiredVelocity - currentVelocity;
			sForce = error * kProportionalConst;
			currentVelocity = currentVelocity + sForce * Time.deltaTime;
			transform.Translate (new Vector3 (currentVelocity.x, currentVelocity.y, 0));
			float angle = Mathf.Atan2 (currentVelocity.y, currentVelocity.x) * Mathf.Rad2Deg;
			// t reaches 1 whenever a frame lasts 0.01 s or more, and Slerp clamps t, so the sprite
			// then snaps straight to the heading.
			childSpriteGameObject.transform.rotation = Quaternion.Slerp(childSpriteGameObject.transform.rotation, Quaternion.Euler (0, 0, angle),100 * Time.deltaTime);
		} else 
		{
			GameObject stone = null;
			// With no live target the missile retargets to the first stone; if that is missing or
			// inactive it explodes where it is.
			if (SingletonMonoBehavior<SpawnEnemyProxy>.Instance.stoneList.Count != 0) 
			{
				stone = SingletonMonoBehavior<SpawnEnemyProxy>.Instance.stoneList [0];
			} 

			if (stone && stone.activeInHierarchy) 
			{
				target = stone;
			} else 
			{
				GracefullyDestroyMissile (transform.position);
				return;
			}
		}

		CheckColor();
	}

	void CheckColor()
	{
		if (target != null && isHit) 
		{
			EnemyProxy enemy = SingletonMonoBehavior<ObjectPool>.Instance.FindParent (hitEnemy.transform, "Enemy").GetComponent <EnemyProxy>();
			stoneStrong = enemy.strong;
			Texture2D alphaTex =  enemy.sprite.GetComponent <D2dDestructible> ().AlphaTex;
			Vector3 rotCenter = enemy.transform.position;
			Vector3 leftPos = enemy.leftBottom.transform.position;
			Vector3 rightPos = enemy.rightTop.transform.position;
			float rot = enemy.sprite.eulerAngles.z;

			// Rotating by -rot undoes the sprite's spin so the point can be mapped onto the
			// unrotated texture.
			Vector3 newPos = GetRotPos (transform.position, rotCenter, -rot);

			// The point is normalised between the leftBottom and rightTop corners and scaled to
			// texture size; halfway across a 256-wide texture gives x 128.
			float x = ( (newPos.x - leftPos.x) / (rightPos.x - leftPos.x) ) * alphaTex.width;
			float y = ( (newPos.y - leftPos.y) / (rightPos.y - leftPos.y) ) * alphaTex.height;

			Color c = alphaTex.GetPixel ((int)x, (int)y);

			// A transparent pixel means no material there, so the missile flies on; isHit stays
			// set and the test repeats every frame.
			if (c.a != 0) 
			{
				enemy.Hurt (damage);
				GracefullyDestroyMissile (transform.position);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collision){
		if (collision.tag == "Edge") {
			isHit = true;
			hitEnemy = collision.gameObject;
		}
		if (collision.tag == "Core") 
		{
			// FindParent climbs to the Enemy-tagged ancestor that holds the EnemyProxy.
			EnemyProxy enemy = SingletonMonoBehavior<ObjectPool>.Instance.FindParent (collision.transform, "Enemy").GetComponent <EnemyProxy>();
			enemy.CoreDestroy ();
			GracefullyDestroyMissile (transform.position);
		}
	}

	public virtual void GracefullyDestroyMissile(Vector2 position){
		GameObject effect = SingletonMonoBehavior<ObjectPool>.Instance.GetObject (ObjectType.ExplosionEffect, 1);
		if (effect) 
		{
			effect.transform.position = transform.position;
			Explosion (effect);
		}
		// The sprite is moved out from under the missile so its trail outlives the hidden missile;
		// MissileReclaim deals with it afterwards.
		childSpriteGameObject.transform.parent = transform.parent;
		childSpriteGameObject.GetComponent <Renderer>().enabled = false;
		childSpriteGameObject.GetComponent<MissileReclaim> ().ScheduleDestroyLeftovers(usingObjectPool);

		if (!usingObjectPool) {
			Destroy(gameObject);
		} else {
			gameObject.SetActive (false);
		}
	}

	public void SetTarget(GameObject _target, GameObject _mainTarget, bool _isTrackingInitialTarget)
	{
		target = _target;
		mainTarget = _mainTarget;
		isTrackingInitialTarget = _isTrackingInitialTarget;
	}

	public void SetData(int _damage, int speedMul)
	{
		damage = _damage;
		// speedMul 2 doubles the default 0.32 to 0.64.
		m_maxSpeed = maxSpeed * speedMul;
	}

	public void Explosion( GameObject effect )
	{
		// Damage above stone strength grows the crater, clamped to 0..0.75: damage 2 against
		// strong 4 gives 1 - 0.5 = 0.5, and only damage more than 1 below strength gives less than
		// the 0.75 cap.
		float strength = 1f + (damage-stoneStrong) * 0.25f;
		float stampSize = Mathf.Clamp (strength, 0f, 0.75f);

		effect.GetComponent <D2dExplosion>().StampSize = new Vector2(stampSize, stampSize);
		effect.GetComponent<AudioSource> ().mute = !Singleton<SettingsMgr>.Instance.OpenMusic;
		effect.SetActive (true);
	}

	private Vector3 GetRotPos(Vector3 pos1, Vector3 centerPos, float angle)
	{
		// Standard 2D rotation about centerPos by angle degrees: (1,0) around the origin by 90
		// gives (0,1); z takes the centre's value.
		float newPosx = (pos1.x - centerPos.x) * Mathf.Cos(angle * Mathf.Deg2Rad) - (pos1.y - centerPos.y) * Mathf.Sin(angle * Mathf.Deg2Rad) + centerPos.x;
		float newPosy = (pos1.y - centerPos.y) * Mathf.Cos(angle * Mathf.Deg2Rad) + (pos1.x - centerPos.x) * Mathf.Sin(angle * Mathf.Deg2Rad) + centerPos.y;
		return new Vector3(newPosx,newPosy, centerPos.z);
	}
}
