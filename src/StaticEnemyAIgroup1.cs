/*
 * Runs the same chase-and-fire loop as StaticEnemyAI1, but gates activation and scoring through
 * PlayerPrefs keys. Start sets staticenemyminihealthbar to 3 and enemy2active, healthless and
 * hb1active to 0, and the enemy stays frozen until enemy2active reads 1 and the player is within
 * enemyActivationDistanceG1. In range Update calls Attack each frame, sets hb1active, and shows a
 * +100 popup on one of three TextMesh objects as staticenemyminihealthbar reads 2, 1 and 0; the
 * last also hides damageGO and schedules the death sound. Attack fires bullets and plays sounds,
 * but its raycast only draws debug lines and takes no health.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticEnemyAIgroup1 : MonoBehaviour
{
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

	public GameObject damageGO;

	public Transform bullet;

	public Transform bulletPosition;

	public AudioClip enemyAudio;

	private float nextFire;

	/// <summary>
	/// 0.1 seconds between shots, up to ten per second while Attack invokes BulletFire every frame.
	/// </summary>
	private float fireRate = 0.1f;

	private float bulletSpeed = 5f;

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

	[NonSerialized]
	public static int enemyActivationDistanceG1 = 1001;

	public GameObject enemyminihealthbar1;

	public GameObject enemyminihealthbar2;

	public GameObject enemyminihealthbar3;

	public Transform player;

	public Transform model;

	private Transform _me;

	public Transform enemyForDist;

	public Transform playerForDist;

	public Transform checkHitByEnemy;

	public Transform flamePos;

	private float tempspeed;

	public float localSpeed = 5f;

	public float attackDist = 5f;

	private float time;

	private float alpha;

	/// <summary>
	/// Popup texts for the three score steps; each shows +100 and climbs while attacking until its
	/// scoredisappear method blanks it.
	/// </summary>
	public TextMesh enemyscore;

	public TextMesh enemyscore2;

	public TextMesh enemyscore3;

	private bool isZombieHit;

	private bool isZombieRun;

	[NonSerialized]
	public static bool isZombieHitPlayer;

	public bool isDrawBloodTexture;

	/// <summary>
	/// Each flag allows its popup until the matching scoredisappear method clears it; after that
	/// this enemy never shows that popup again.
	/// </summary>
	private bool checkforscore = true;

	private bool checkforscore2 = true;

	private bool checkforscore3 = true;

	public Texture bloodTexture;

	/// <summary>
	/// Cleared by PlayEnemyDeathSound, so once it has run, later frames stop scheduling it.
	/// </summary>
	public bool playdeathSound = true;

	public GameObject flame;

	public PlayerProperties PlayerPropertiesVar;

	/// <summary>
	/// Every instance writes these same starting values; enemy2active at 0 keeps the enemy frozen
	/// until it is set to 1.
	/// </summary>
	public virtual void Start()
	{
		PlayerPrefs.SetInt("staticenemyminihealthbar", 3);
		PlayerPrefs.SetInt("enemy2active", 0);
		PlayerPrefs.SetInt("healthless", 0);
		PlayerPrefs.SetInt("hb1active", 0);
		GetComponent<Rigidbody>().useGravity = true;
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me)
		{
			_me = transform;
		}
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	/// <summary>
	/// Same per-frame priority as StaticEnemyAI1 (stop, pause, range test, chase or attack), but
	/// with no check of the player's health.
	/// </summary>
	public virtual void Update()
	{
		if (SniperEnemyAI.enemiesStop)
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			model.GetComponent<Animation>().Stop();
		}
		else if (PlayerFire.isPause)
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
			// Both conditions must hold; otherwise the else branch below sets FreezeAll.
			if (!(Vector3.Distance(playerForDist.position, enemyForDist.position) > enemyActivationDistanceG1) && PlayerPrefs.GetInt("enemy2active") == 1)
			{
				// Assigned rather than combined, so the later constraint assignments in this
				// branch replace it.
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
				if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
				{
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
				}
				if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
				{
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					damageGO.SetActive(false);
				}
				// Chase: localSpeed is restored from tempspeed because the attack branch zeroes
				// it; the model then turns at 9 times deltaTime, keeps only yaw and steps
				// localSpeed units per second forward.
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
						GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + forward * Time.deltaTime);
						model.GetComponent<Animation>().Play(runAnim.name);
						if (!isZombieRun)
						{
							isZombieRun = true;
							Invoke("ZombieRun", 0.5f);
						}
					}
				}
				else if (!(Vector3.Distance(_me.position, player.position) > attackDist))
				{
					// With localSpeed at zero, Attack's MovePosition leaves the enemy where it is,
					// and FreezeAll after it holds it there.
					localSpeed = 0f;
					if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
					{
						model.GetComponent<Animation>().Stop(attackAnim.name);
					}
					Attack();
					// Set to 1 on every attacking frame and never cleared in this class.
					PlayerPrefs.SetInt("hb1active", 1);
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 3)
					{
					}
					// A reading of 2 shows enemyscore, 1 shows enemyscore2 and 0 shows
					// enemyscore3. The test repeats every attacking frame, so a fresh 1.5 second
					// Invoke is queued each frame; the first one to run blanks the text and clears
					// the flag.
					if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 2 && checkforscore)
					{
						enemyscore.text = "+100";
						// Rises 0.1 units per attacking frame, not per second; at 60 frames per
						// second over the 1.5 second display that is about 9 units.
						enemyscore.transform.Translate(Vector3.up * 0.1f);
						Invoke("scoredisappear", 1.5f);
					}
					if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 1 && checkforscore2)
					{
						enemyscore2.text = "+100";
						enemyscore2.transform.Translate(Vector3.up * 0.1f);
						Invoke("scoredisappear2", 1.5f);
					}
					// Attack, called earlier this frame, sets healthless to 1 whenever it gets
					// past its early return, so the 0 written below holds only until the next such
					// frame.
					if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 0)
					{
						damageGO.SetActive(false);
						if (checkforscore3)
						{
							enemyscore3.text = "+100";
							enemyscore3.transform.Translate(Vector3.up * 0.1f);
							Invoke("scoredisappear3", 1.5f);
							PlayerPrefs.SetInt("healthless", 0);
							if (playdeathSound)
							{
								Invoke("PlayEnemyDeathSound", 0f);
							}
						}
					}
				}
				else
				{
					model.GetComponent<Animation>()[attackAnim.name].layer = -1;
					localSpeed = tempspeed;
				}
			}
			else
			{
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			}
			if (!SPlayerRotation.isPause && !(Vector3.Distance(playerForDist.position, transform.position) >= attackDist) && !(PlayerProperties.playerHealth <= 0))
			{
			}
		}
	}

	/// <summary>
	/// Plays enemyDie1 only when SoundOn is the string True, but clears playdeathSound either way,
	/// so with sound off the death sound is never played later.
	/// </summary>
	public virtual void PlayEnemyDeathSound()
	{
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(enemyDie1, 3f);
		}
		playdeathSound = false;
	}

	/// <summary>
	/// Blanks the first popup and closes its flag; scoredisappear2 and scoredisappear3 do the same
	/// for the other two.
	/// </summary>
	public virtual void scoredisappear()
	{
		enemyscore.text = string.Empty;
		checkforscore = false;
	}

	public virtual void scoredisappear2()
	{
		enemyscore2.text = string.Empty;
		checkforscore2 = false;
	}

	public virtual void scoredisappear3()
	{
		enemyscore3.text = string.Empty;
		checkforscore3 = false;
	}

	/// <summary>
	/// Unlike StaticEnemyAI1, BulletFire is invoked on every call with no burst-pause check, so
	/// shooting is limited only by nextFire and fireRate.
	/// </summary>
	public virtual void Attack()
	{
		if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("hit1"))
		{
			return;
		}
		Invoke("BulletFire", 0f);
		model.GetComponent<Animation>().Play(attackAnim.name);
		if (!IsInvoking("Spark"))
		{
			Invoke("Spark", 0.5f);
		}
		GetComponent<Rigidbody>().useGravity = true;
		// Layer 1 lets the attack clip keep playing when runAnim is started below, since Play by
		// default stops only clips on the run clip's layer.
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;
		if (model.GetComponent<Animation>().IsPlaying("hit1"))
		{
		}
		// Set on every attacking frame; Update writes 0 once staticenemyminihealthbar reads 0.
		PlayerPrefs.SetInt("healthless", 1);
		// No yaw-only reset follows this Slerp, so the model can also tilt up or down toward the
		// player's height.
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		Vector3 forward = model.TransformDirection(0f, 0f, localSpeed);
		GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + forward * Time.deltaTime);
		model.GetComponent<Animation>().Play(runAnim.name);
		isZombieRun = false;
		// The parallel ray 0.5 units up only feeds editor debug lines here; no player health
		// changes in this class.
		if (model.GetComponent<Animation>().IsPlaying(attackAnim.name))
		{
			Vector3 direction = player.position - transform.position;
			RaycastHit hitInfo = default(RaycastHit);
			if (Physics.Raycast(transform.position + new Vector3(0f, 0.5f, 0f), direction, out hitInfo))
			{
				Vector3 incomingVec = hitInfo.point - transform.position;
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hitInfo.normal);
				Debug.DrawLine(transform.position, hitInfo.point, Color.red);
				Debug.DrawRay(hitInfo.point, reflectVec, Color.green);
			}
		}
		if (!isZombieHit)
		{
			isZombieHit = true;
			Invoke("ZombieHitPlayer", 1f);
		}
	}

	/// <summary>
	/// Only zombieAttack1 plays, and only when SoundOn is the string True; clearing isZombieHit
	/// lets Attack schedule the next call one second later.
	/// </summary>
	public virtual void ZombieHitPlayer()
	{
		int zombieAudio = UnityEngine.Random.Range(0, 2);
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(zombieAttack1, 2f);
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
	/// Spawns a flame at flamePos, destroys it after 7E-06 seconds and reschedules itself every 25
	/// seconds.
	/// </summary>
	public virtual void Spark()
	{
		GameObject clone = UnityEngine.Object.Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation) as GameObject;
		UnityEngine.Object.Destroy(clone, 7E-06f);
		Invoke("Spark", 25f);
	}

	/// <summary>
	/// Plays the clip from a temporary object at position and through this object's AudioSource at
	/// volume scale 2; the returned source is destroyed after clip.length seconds.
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
			// Local velocity of 1005 forward, 33 down and 5 to the side, turned into world space
			// by this transform's rotation; the bullet ignores this enemy's collider and is
			// destroyed after 2.5 seconds.
			instantiateBullet.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(-5f, -33f, bulletSpeed + 1000f));
			UnityEngine.Physics.IgnoreCollision(instantiateBullet.GetComponent<Collider>(), GetComponent<Collider>(), true);
			UnityEngine.Object.Destroy(instantiateBullet.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets++;
			// Trips on the fifteenth shot; at 0.1 second spacing fifteen shots span at least 1.4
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
