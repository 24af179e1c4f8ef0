/*
 * Drives an enemy that freezes while enemies are stopped or the game is paused, stays frozen
 * beyond enemyActivationDistance, runs toward the player outside attackDist and attacks within it.
 * Attack turns the model to the player, fires rate-limited bullets in bursts of fifteen through
 * BulletFire, starts a repeating flame effect through Spark, and drains the static
 * PlayerProperties.playerHealth while a raycast toward the player hits a Player or MainCamera
 * collider. Delayed sounds run through Invoke behind boolean latches, so each is scheduled once
 * until it runs or is reset. The playing animation doubles as life state: while a dying clip
 * plays, the chase move is skipped and Attack returns early.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticEnemyAI1 : MonoBehaviour
{
	/// <summary>
	/// Of these clips, Update and Attack use runAnim, idleAnim and attackAnim through their fields;
	/// dying and hit states are checked by literal clip names such as Daying_on_back.
	/// </summary>
	public AnimationClip walkAnim;

	public AnimationClip runAnim;

	public AnimationClip pointingGunAnim;

	public AnimationClip fireStandingAnim;

	public AnimationClip fireWalkingAnim;

	public AnimationClip fireRunningAnim;

	public AnimationClip fireSittingAnim;

	public AnimationClip fromStandToSquatAnim;

	public AnimationClip fromSquatToStandAnim;

	public AnimationClip dyingonBackAnim;

	public AnimationClip dyingOnBeltAnim;

	public AnimationClip idleAnim;

	public AnimationClip attackAnim;

	/// <summary>
	/// Shown while the attack raycast strikes the player; hidden while chasing or once a dying clip
	/// plays.
	/// </summary>
	public GameObject damageGO;

	public GameObject prefebRLParticalenemy;

	public GameObject rlRocketenemy;

	private GameObject prefebRL;

	public Transform bullet;

	public Transform bulletPosition;

	public AudioClip enemyAudio;

	/// <summary>
	/// Earliest Time.time at which BulletFire may spawn another bullet; each shot moves it fireRate
	/// ahead.
	/// </summary>
	private float nextFire;

	/// <summary>
	/// Shots are at least 0.2 seconds apart, so at most five per second even though Attack can
	/// invoke BulletFire every frame.
	/// </summary>
	private float fireRate = 0.2f;

	private float bulletSpeed = 5f;

	/// <summary>
	/// Whole-second Time.time until which Attack skips BulletFire after a burst; it starts at zero,
	/// so firing is open at once.
	/// </summary>
	private int stopMiniTankFireing;

	private int countBullets;

	private bool isMachineFire;

	public PlayerRotation SPlayerRotation;

	public AudioClip zombieFootStep;

	public AudioClip zombieAttack1;

	public AudioClip zombieAttack2;

	public AudioClip playerHit1;

	public AudioClip playerHit2;

	public AudioClip enemyDie1;

	public AudioClip enemyDie2;

	public Transform player;

	public Transform model;

	/// <summary>
	/// Cached own transform for the attack-distance test; Start fills it only if it is still empty.
	/// </summary>
	private Transform _me;

	/// <summary>
	/// The activation test measures between enemyForDist and playerForDist, while the attack test
	/// uses _me and player, so the two distances can come from different points.
	/// </summary>
	public Transform enemyForDist;

	public Transform playerForDist;

	public Transform checkHitByEnemy;

	public Transform flamePos;

	/// <summary>
	/// Copy of localSpeed taken in Start and restored when chasing, because the attack branch sets
	/// localSpeed to zero.
	/// </summary>
	private float tempspeed;

	public float localSpeed = 5f;

	public float attackDist = 5f;

	private float time;

	private float alpha;

	/// <summary>
	/// Set when ZombieHitPlayer is scheduled and cleared when it runs, so one attack sound is
	/// pending at a time.
	/// </summary>
	private bool isZombieHit;

	/// <summary>
	/// Set when the chase branch schedules ZombieRun; only Attack clears it.
	/// </summary>
	private bool isZombieRun;

	[NonSerialized]
	public static bool isZombieHitPlayer;

	public bool isDrawBloodTexture;

	public Texture bloodTexture;

	/// <summary>
	/// Beyond this distance between playerForDist and enemyForDist the rigidbody is frozen and
	/// nothing else happens.
	/// </summary>
	public int enemyActivationDistance = 40;

	public GameObject flame;

	public PlayerProperties PlayerPropertiesVar;

	/// <summary>
	/// Update reads player, tempspeed and _me set here; GameObject.Find returns null when no object
	/// named Player exists, and reading transform then throws.
	/// </summary>
	public virtual void Start()
	{
		GetComponent<Rigidbody>().useGravity = true;
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me)
		{
			_me = transform;
		}
		// The looping attack clip keeps firing across frames while in range; idle plays once, when
		// the player's health reaches zero.
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;
		// Replaces any inspector bloodTexture with the Resources asset named damage.
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	/// <summary>
	/// Chooses one state per frame in priority order: global stop, pause, dead player, out of
	/// activation range, chase, attack. Frozen states set FreezeAll so physics cannot move the
	/// enemy while its animation is stopped.
	/// </summary>
	public virtual void Update()
	{
		if (SniperEnemyAI.enemiesStop)
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			model.GetComponent<Animation>().Stop();
		}
		else if (PlayerFire.isPause || sinperkit.isPaused)
		{
			model.GetComponent<Animation>().Stop();
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			if ((model.transform.GetComponent<Animation>().IsPlaying("hit1") || model.transform.GetComponent<Animation>().IsPlaying("fallBack") || model.transform.GetComponent<Animation>().IsPlaying("fallToFace")) && PlayerFire.isPause)
			{
				model.GetComponent<Animation>().Stop();
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				return;
			}
			// A dead player only switches the enemy to idle; its constraints stay as they were.
			if (PlayerProperties.playerHealth <= 0)
			{
				model.GetComponent<Animation>().Stop(attackAnim.name);
				model.GetComponent<Animation>().Play(idleAnim.name);
			}
			else if (!(Vector3.Distance(playerForDist.position, enemyForDist.position) > enemyActivationDistance))
			{
				// Constraints are assigned rather than combined, so each later assignment in this
				// branch replaces the earlier one.
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
				if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
				{
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
				}
				// While a dying clip plays, the body is frozen and damageGO hidden here; below,
				// the chase skips its move and Attack returns early.
				if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
				{
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					damageGO.SetActive(false);
				}
				// Chase: turn toward the player at 9 times deltaTime, keep only yaw so the model
				// stays upright, and step localSpeed units per second along the model's forward.
				// At 60 frames per second with localSpeed 5 each step is about 0.083 units.
				if (!(Vector3.Distance(_me.position, player.position) <= attackDist))
				{
					GetComponent<Rigidbody>().useGravity = true;
					if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
					{
						model.GetComponent<Animation>().Stop(attackAnim.name);
						localSpeed = tempspeed;
						isZombieHitPlayer = false;
						model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
						model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
						Vector3 forward = model.TransformDirection(0f, 0f, localSpeed);
						// The rigidbody moves along the model's facing, so the body follows
						// wherever the model has turned.
						GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + forward * Time.deltaTime);
						model.GetComponent<Animation>().Play(runAnim.name);
						if (!isZombieRun)
						{
							isZombieRun = true;
							Invoke("ZombieRun", 0.5f);
						}
					}
					damageGO.SetActive(false);
				}
				else if (!(Vector3.Distance(_me.position, player.position) > attackDist))
				{
					localSpeed = 0f;
					if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
					{
						model.GetComponent<Animation>().Stop(attackAnim.name);
					}
					Attack();
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				}
				else
				{
					damageGO.SetActive(false);
					model.GetComponent<Animation>()[attackAnim.name].layer = -1;
					localSpeed = tempspeed;
				}
			}
			else
			{
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			}
		}
	}

	/// <summary>
	/// Called every frame from Update while in range: fires, faces the player, applies raycast
	/// damage and schedules the attack sound.
	/// </summary>
	public virtual void Attack()
	{
		if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("hit1"))
		{
			return;
		}
		// BulletFire stores a whole second, so the pause ends on one. Ending a burst at Time.time
		// 10.7 gives 13, a pause of 2.3 seconds.
		if (!(Time.time <= stopMiniTankFireing))
		{
			Invoke("BulletFire", 0f);
		}
		model.GetComponent<Animation>().Play(attackAnim.name);
		// IsInvoking prevents a second Spark chain, since after its first run Spark always has its
		// next call pending.
		if (!IsInvoking("Spark"))
		{
			Invoke("Spark", 0.5f);
		}
		GetComponent<Rigidbody>().useGravity = true;
		// Moving the attack clip to layer 1 lets it keep playing when runAnim is started below,
		// since Play by default stops only clips on the run clip's layer.
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;
		if (model.GetComponent<Animation>().IsPlaying("hit1"))
		{
		}
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
		Vector3 forward = model.TransformDirection(0f, 0f, localSpeed);
		GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + forward * Time.deltaTime);
		model.GetComponent<Animation>().Play(runAnim.name);
		isZombieRun = false;
		if (model.GetComponent<Animation>().IsPlaying(attackAnim.name))
		{
			// The ray starts 0.5 units above the transform but uses the direction from the
			// transform itself, so it runs parallel to that line, 0.5 units higher; the first
			// collider it meets decides the hit.
			Vector3 direction = player.position - transform.position;
			RaycastHit hitInfo = default(RaycastHit);
			if (Physics.Raycast(transform.position + new Vector3(0f, 0.5f, 0f), direction, out hitInfo))
			{
				Vector3 incomingVec = hitInfo.point - transform.position;
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hitInfo.normal);
				// Drawn only as editor debug lines: red to the hit point, green along the
				// reflected vector.
				Debug.DrawLine(transform.position, hitInfo.point, Color.red);
				Debug.DrawRay(hitInfo.point, reflectVec, Color.green);
				if (hitInfo.collider.tag == "Player" || hitInfo.collider.tag == "MainCamera")
				{
					// Damage is per frame, not per second: at 60 frames per second, 0.8 per frame
					// removes 48 health each second.
					PlayerProperties.playerHealth -= 0.8f;
					damageGO.SetActive(true);
				}
			}
		}
		if (!isZombieHit)
		{
			isZombieHit = true;
			Invoke("ZombieHitPlayer", 1.2f);
		}
	}

	/// <summary>
	/// Integer Random.Range excludes its upper bound, so zombieAudio is 0 or 1 with equal odds;
	/// clearing isZombieHit lets the next Attack schedule another call 1.2 seconds later.
	/// </summary>
	public virtual void ZombieHitPlayer()
	{
		int zombieAudio = UnityEngine.Random.Range(0, 2);
		if (zombieAudio == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(zombieAttack1, 2f);
		}
		else
		{
			GetComponent<AudioSource>().PlayOneShot(zombieAttack2, 2f);
		}
		isZombieHit = false;
	}

	public virtual void ZombieRun()
	{
	}

	public virtual void PlayerHit()
	{
		GetComponent<AudioSource>().PlayOneShot(playerHit1, 2f);
	}

	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture = false;
	}

	/// <summary>
	/// The flame copy is destroyed after 7E-06 seconds, well under one frame.
	/// </summary>
	public virtual void Spark()
	{
		GameObject clone = UnityEngine.Object.Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation) as GameObject;
		UnityEngine.Object.Destroy(clone, 7E-06f);
		// Reschedules itself, so once started it spawns a flame every 25 seconds.
		Invoke("Spark", 25f);
	}

	/// <summary>
	/// Plays the clip twice: from a temporary object at position with minDistance 20, and through
	/// this object's AudioSource at volume scale 2. The returned source is destroyed with its
	/// object after clip.length seconds.
	/// </summary>
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource audioSource = (AudioSource)go.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.minDistance = 20f;
		audioSource.Play();
		GetComponent<AudioSource>().PlayOneShot(clip, 2f);
		UnityEngine.Object.Destroy(go, clip.length);
		return audioSource;
	}

	public virtual void BulletFire()
	{
		if (!(Time.time <= nextFire))
		{
			isMachineFire = true;
			Transform instantiateBullet = UnityEngine.Object.Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
			// Local velocity of 155 forward and 4 to the side, turned into world space by this
			// transform's rotation, not the model's.
			instantiateBullet.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(-4f, 0f, bulletSpeed + 150f));
			// Stops the bullet from hitting the enemy that spawned it.
			UnityEngine.Physics.IgnoreCollision(instantiateBullet.GetComponent<Collider>(), GetComponent<Collider>(), true);
			UnityEngine.Object.Destroy(instantiateBullet.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets++;
			// Trips on the fifteenth shot; at 0.2 second spacing a burst spans at least 2.8
			// seconds.
			if (countBullets > 14)
			{
				countBullets = 0;
				stopMiniTankFireing = (int)(3f + Time.time);
				isMachineFire = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
