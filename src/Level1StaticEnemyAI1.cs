/*
 * A stationary-level enemy that, every frame, either freezes its rigidbody, idles once the
 * player's health is gone, chases the player, or stands and attacks once within attackDist. Attack
 * drives firing through BulletFire, a repeating flame effect through Spark, and a delayed attack
 * sound through ZombieHitPlayer, each scheduled with Invoke and gated by a flag so only one is
 * pending at a time. While attacking, the PlayerPrefs key "staticenemyminihealthbar" (reset to 3
 * in Start) selects which mini health bar is shown and which "+100" score text appears. Start must
 * run before Update, since it finds the player and caches the transform used for distances.
 */
using System;
using UnityEngine;

[Serializable]
public class Level1StaticEnemyAI1 : MonoBehaviour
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

	/// <summary>
	/// Minimum seconds between bullets in BulletFire; 0.1 allows at most ten bullets per second.
	/// </summary>
	private float fireRate;

	public AudioClip enemyAudio;

	/// <summary>
	/// Time.time before which BulletFire does nothing; advanced by fireRate after each shot.
	/// </summary>
	private float nextFire;

	private float bulletSpeed;

	/// <summary>
	/// Set to three seconds past the current time, truncated to an int, when a burst of bullets
	/// completes.
	/// </summary>
	private int stopMiniTankFireing;

	/// <summary>
	/// Bullets fired in the current burst; reset to zero after the fifteenth.
	/// </summary>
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

	public GameObject enemyminihealthbar1;

	public GameObject enemyminihealthbar2;

	public GameObject enemyminihealthbar3;

	public Transform player;

	public Transform model;

	/// <summary>
	/// Cached transform used for the attack-distance checks; Start assigns it only if it is not
	/// already set.
	/// </summary>
	private Transform _me;

	/// <summary>
	/// This transform and playerForDist are used only for the activation-distance check, not the
	/// attack distance.
	/// </summary>
	public Transform enemyForDist;

	public Transform playerForDist;

	public Transform checkHitByEnemy;

	public Transform flamePos;

	/// <summary>
	/// Keeps the speed read in Start so localSpeed can be restored after the attack branch sets it
	/// to zero.
	/// </summary>
	private float tempspeed;

	public float localSpeed;

	[NonSerialized]
	public static int enemyActivationDistanceG1 = 50;

	public float attackDist;

	private float time;

	private float alpha;

	public TextMesh enemyscore;

	public TextMesh enemyscore2;

	public TextMesh enemyscore3;

	private bool isZombieHit;

	private bool isZombieRun;

	[NonSerialized]
	public static bool isZombieHitPlayer;

	public bool isDrawBloodTexture;

	/// <summary>
	/// Each score flag stays true until its scoredisappear method runs, so while it holds, the
	/// "+100" text is re-set every frame and rises by 0.1 units per frame for about 1.5 seconds.
	/// </summary>
	private bool checkforscore;

	private bool checkforscore2;

	private bool checkforscore3;

	public Texture bloodTexture;

	public bool playdeathSound;

	public GameObject flame;

	public PlayerProperties PlayerPropertiesVar;

	/// <summary>
	/// Public fields set here act only as defaults, because Unity overwrites serialized inspector
	/// values after construction; the private fields keep these values.
	/// </summary>
	public Level1StaticEnemyAI1()
	{
		fireRate = 0.1f;
		bulletSpeed = 5f;
		localSpeed = 5f;
		attackDist = 5;
		checkforscore = true;
		checkforscore2 = true;
		checkforscore3 = true;
		playdeathSound = true;
	}

	public virtual void Start()
	{
		// These PlayerPrefs keys are global rather than per instance, so each enemy's Start resets
		// the same stored health-bar state to 3.
		PlayerPrefs.SetInt("staticenemyminihealthbar", 3);
		PlayerPrefs.SetInt("healthless", 0);
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!(_me))
		{
			_me = transform;
		}
		// The attack clip loops for as long as the attack continues, while the idle clip plays
		// once.
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	public virtual void Update()
	{
		// A global stop flag freezes every position and rotation axis and halts animation without
		// running any other logic this frame.
		if (SniperEnemyAI.enemiesStop)
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
			model.GetComponent<Animation>().Stop();
		}
		else if (PlayerFire.isPause)
		{
			model.GetComponent<Animation>().Stop();
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
		}
		else
		{
			if (model.transform.GetComponent<Animation>().IsPlaying("hit1") || model.transform.GetComponent<Animation>().IsPlaying("fallBack") || model.transform.GetComponent<Animation>().IsPlaying("fallToFace"))
			{
				if (PlayerFire.isPause)
				{
					model.GetComponent<Animation>().Stop();
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
					return;
				}
			}
			// When the player's health is gone, the attack stops and idle plays, and no movement
			// or firing happens.
			if (!(PlayerProperties.playerHealth > 0))
			{
				model.GetComponent<Animation>().Stop(attackAnim.name);
				model.GetComponent<Animation>().Play(idleAnim.name);
			}
			else
			{
				// The enemy moves only when the two reference transforms are within the shared
				// activation distance.
				if (!(Vector3.Distance(playerForDist.position, enemyForDist.position) > enemyActivationDistanceG1))
				{
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
					if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
					{
						GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
					}
					// When a death clip is playing, the body is locked on every axis and the
					// damage object is hidden.
					if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
					{
						GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
						damageGO.SetActive(false);
					}
					// Chase branch: the enemy turns toward the player by slerping at 9 times
					// deltaTime and keeps only yaw. It then moves forward localSpeed units per
					// second; for example, a speed of 5 at a deltaTime of 0.02 gives 0.1 units per
					// frame.
					if (!(Vector3.Distance(_me.position, player.position) <= attackDist))
					{
						gameObject.GetComponent<Rigidbody>().useGravity = true;
						if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
						{
							model.GetComponent<Animation>().Stop(attackAnim.name);
							localSpeed = tempspeed;
							isZombieHitPlayer = false;
							model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
							model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
							Vector3 motion = model.TransformDirection(0, 0, localSpeed);
							GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + motion * Time.deltaTime);
							model.GetComponent<Animation>().Play(runAnim.name);
							// isZombieRun keeps ZombieRun from being rescheduled every frame;
							// Attack clears it again.
							if (!isZombieRun)
							{
								isZombieRun = true;
								Invoke("ZombieRun", 0.5f);
							}
						}
					}
					else if (!(Vector3.Distance(_me.position, player.position) > attackDist))
					{
						localSpeed = 0;
						if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
						{
							model.GetComponent<Animation>().Stop(attackAnim.name);
						}
						Attack();
						GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
						// The stored value selects the display. At 3 the first bar shows; at 2 and
						// 1 the bar swaps and a "+100" text appears; at 0 all bars and the damage
						// object hide and the final score shows.
						if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 3)
						{
							enemyminihealthbar1.SetActive(true);
						}
						if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 2)
						{
							enemyminihealthbar2.SetActive(true);
							enemyminihealthbar1.SetActive(false);
							if (checkforscore)
							{
								enemyscore.text = "+100";
								enemyscore.transform.Translate(Vector3.up * 0.1f);
								Invoke("scoredisappear", 1.5f);
							}
						}
						if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 1)
						{
							enemyminihealthbar3.SetActive(true);
							enemyminihealthbar1.SetActive(false);
							enemyminihealthbar2.SetActive(false);
							if (checkforscore2)
							{
								enemyscore2.text = "+100";
								enemyscore2.transform.Translate(Vector3.up * 0.1f);
								Invoke("scoredisappear2", 1.5f);
							}
						}
						if (PlayerPrefs.GetInt("staticenemyminihealthbar") == 0)
						{
							enemyminihealthbar1.SetActive(false);
							enemyminihealthbar2.SetActive(false);
							enemyminihealthbar3.SetActive(false);
							damageGO.SetActive(false);
							if (checkforscore3)
							{
								enemyscore3.text = "+100";
								enemyscore3.transform.Translate(Vector3.up * 0.1f);
								Invoke("scoredisappear3", 1.5f);
								// Clears the flag that Attack sets to 1 on every call.
								PlayerPrefs.SetInt("healthless", 0);
								if (playdeathSound)
								{
									// PlayEnemyDeathSound clears playdeathSound, so the sound
									// stops being scheduled once it has run.
									Invoke("PlayEnemyDeathSound", 0);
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
					// Beyond the activation distance, the body is locked on every axis so physics
					// cannot move it.
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
				}
				if (!SPlayerRotation.isPause && !(Vector3.Distance(playerForDist.position, transform.position) >= attackDist) && !(PlayerProperties.playerHealth <= 0))
				{
				}
			}
		}
	}

	public virtual void PlayEnemyDeathSound()
	{
		// Sound plays only when the stored string is exactly "True"; the flag is cleared either
		// way.
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(enemyDie1, 3);
		}
		playdeathSound = false;
	}

	/// <summary>
	/// Each scoredisappear method blanks its score text and clears its flag, so that score is not
	/// shown again.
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

	public virtual void Attack()
	{
		// Attack does nothing while a death clip or the hit clip is playing.
		if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("hit1"))
		{
			return;
		}
		// Called every attack frame; BulletFire's own timer limits the actual fire rate.
		Invoke("BulletFire", 0);
		model.GetComponent<Animation>().Play(attackAnim.name);
		// The IsInvoking check prevents a second Spark chain, because Spark reschedules itself.
		if (!IsInvoking("Spark"))
		{
			Invoke("Spark", 0.5f);
		}
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		// Putting the attack clip on layer 1 means the run clip played below, using the default
		// StopSameLayer mode, stops it only if the run clip is also on layer 1.
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;
		if (model.GetComponent<Animation>().IsPlaying("hit1"))
		{
		}
		PlayerPrefs.SetInt("healthless", 1);
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		Vector3 motion = model.TransformDirection(0, 0, localSpeed);
		GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + motion * Time.deltaTime);
		model.GetComponent<Animation>().Play(runAnim.name);
		// Cleared so the chase branch can schedule ZombieRun again.
		isZombieRun = false;
		if (model.GetComponent<Animation>().IsPlaying(attackAnim.name))
		{
			Vector3 direction = player.position - transform.position;
			RaycastHit hit = new RaycastHit();
			// The ray starts half a unit above the pivot and aims at the player; the lines drawn
			// here appear only in the Scene view.
			if (Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), direction, out hit))
			{
				Vector3 incomingVec = hit.point - transform.position;
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.DrawRay(hit.point, reflectVec, Color.green);
			}
		}
		// Only one ZombieHitPlayer is pending at a time, so the attack sound repeats roughly once
		// per second while attacking.
		if (!isZombieHit)
		{
			isZombieHit = true;
			Invoke("ZombieHitPlayer", 1);
		}
	}

	public virtual void ZombieHitPlayer()
	{
		int rnd = UnityEngine.Random.Range(0, 2);
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(zombieAttack1, 2);
		}
		isZombieHit = false;
	}

	public virtual void ZombieRun()
	{
	}

	public virtual void PlayerHit()
	{
		// Unlike the other sound methods, this one ignores the "SoundOn" preference.
		GetComponent<AudioSource>().PlayOneShot(playerHit1, 2);
	}

	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture = false;
	}

	/// <summary>
	/// Spawns a flame at flamePos, destroys it almost at once, and repeats every 25 seconds for as
	/// long as the object exists.
	/// </summary>
	public virtual void Spark()
	{
		GameObject fire = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		Destroy(fire, 0.000007f);
		Invoke("Spark", 25);
	}

	/// <summary>
	/// Plays the clip both from a temporary object at the given position and as a one-shot on this
	/// object's own source. The temporary object, including the returned source, is destroyed after
	/// clip.length seconds.
	/// </summary>
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20;
		source.Play();
		GetComponent<AudioSource>().PlayOneShot(clip, 2);
		Destroy(go, clip.length);
		return source;
	}

	public virtual void BulletFire()
	{
		// Fires only when Time.time has passed nextFire.
		if (!(Time.time <= nextFire))
		{
			isMachineFire = true;
			Transform clone;
			clone = (Transform)Instantiate(bullet, bulletPosition.position, bulletPosition.rotation);
			// The velocity is given in this enemy's local space as (-5, -33, bulletSpeed + 1000),
			// which with a bulletSpeed of 5 is (-5, -33, 1005), and is then converted to world
			// space.
			clone.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(-5, -33, bulletSpeed + 1000));
			// Keeps the new bullet from colliding with the enemy that fired it.
			Physics.IgnoreCollision(clone.GetComponent<Collider>(), GetComponent<Collider>(), true);
			Destroy(clone.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets++;
			// The count runs from 1 to 15; the fifteenth bullet makes it exceed 14, resetting it
			// to 0 and ending the burst.
			if (countBullets > 14)
			{
				countBullets = 0;
				stopMiniTankFireing = (int)(3 + Time.time);
				isMachineFire = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
