/*
 * Drives one stationary-group enemy through PlayerPrefs keys and static flags shared with other
 * scripts; Start resets those keys, and Update then runs once per frame. The body stays frozen
 * until the player is within enemyActivationDistanceG1 and the "enemy8" key is 1. It then turns
 * toward the player and moves forward until within attackDist, where it freezes and calls Attack
 * each frame. Attack fires bursts through BulletFire, starts the repeating Spark effect and queues
 * an attack sound. As the "staticenemyminihealthbar8" key falls to 2, 1 and 0, a "+100" label
 * appears, and the matching scoredisappear method clears it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class StaticEnemyAIgroup7 : MonoBehaviour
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

	private float nextFire = 0f;

	/// <summary>
	/// Minimum seconds between two shots, checked against nextFire in BulletFire.
	/// </summary>
	private float fireRate = 0.1f;

	private float bulletSpeed = 5f;

	/// <summary>
	/// Whole-second game time before which Attack does not queue BulletFire; BulletFire sets it
	/// after each 15-shot burst.
	/// </summary>
	private int stopMiniTankFireing = 0;

	private int countBullets = 0;

	private bool isMachineFire = false;

	public PlayerRotation SPlayerRotation;

	public AudioClip zombieFootStep;

	public AudioClip zombieAttack1;

	public AudioClip zombieAttack2;

	public AudioClip playerHit1;

	public AudioClip playerHit2;

	public AudioClip enemyDie1;

	public AudioClip enemyDie2;

	/// <summary>
	/// Static, so one value applies to every instance of this class.
	/// </summary>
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

	/// <summary>
	/// Holds the inspector value of localSpeed, so it can be restored after Update sets it to 0
	/// inside attack range.
	/// </summary>
	private float tempspeed;

	public float localSpeed = 5f;

	public float attackDist = 5f;

	private float time;

	private float alpha;

	public TextMesh enemyscore;

	public TextMesh enemyscore2;

	public TextMesh enemyscore3;

	private bool isZombieHit = false;

	private bool isZombieRun = false;

	[NonSerialized]
	public static bool isZombieHitPlayer = false;

	public bool isDrawBloodTexture = false;

	private bool checkforscore = true;

	private bool checkforscore2 = true;

	private bool checkforscore3 = true;

	public Texture bloodTexture;

	public bool playdeathSound = true;

	public GameObject flame;

	public PlayerProperties PlayerPropertiesVar;

	public virtual void Start()
	{
		// Resets the shared keys: health to 3, activation off, not attacking and health bar not
		// shown.
		PlayerPrefs.SetInt("staticenemyminihealthbar8", 3);
		PlayerPrefs.SetInt("enemy8", 0);
		PlayerPrefs.SetInt("healthless", 0);
		PlayerPrefs.SetInt("hb8active", 0);
		gameObject.rigidbody.useGravity = true;
		// GameObject.Find returns null if no object is named "Player", and reading transform then
		// throws.
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me)
		{
			_me = transform;
		}
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		// Attack loops while the enemy stays in range, but idle plays only once.
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		// Replaces any inspector value of bloodTexture with the "damage" asset from Resources.
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	public virtual void Update()
	{
		// Global stop from another script: the body freezes and all animation stops.
		if (SniperEnemyAI.enemiesStop)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			model.animation.Stop();
		}
		else if (PlayerFire.isPause)
		{
			model.animation.Stop();
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			if ((model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace")) && PlayerFire.isPause)
			{
				model.animation.Stop();
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				return;
			}
			// Activation needs both the distance check and the "enemy8" key to be 1; otherwise the
			// last else freezes the body.
			if (Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistanceG1 && PlayerPrefs.GetInt("enemy8") == 1)
			{
				rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
				if (!model.animation.IsPlaying("Daying_on_belt") || !model.animation.IsPlaying("Daying_on_back") || !model.animation.IsPlaying("MG_Die_on_back") || !model.animation.IsPlaying("MG_Die_on_back"))
				{
					rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
				}
				// While any death clip plays, the body is fully frozen and the damage object is
				// hidden.
				if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
				{
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					damageGO.SetActive(false);
				}
				if (Vector3.Distance(_me.position, player.position) > attackDist)
				{
					gameObject.rigidbody.useGravity = true;
					// Chasing is skipped while a death clip plays, so a dying enemy does not move.
					if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("MG_Die_on_back"))
					{
						model.animation.Stop(attackAnim.name);
						localSpeed = tempspeed;
						isZombieHitPlayer = false;
						// Turns a fraction of the way each frame (deltaTime times 9). The next
						// line zeroes pitch and roll, so the enemy stays upright.
						model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
						model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
						// Facing direction scaled by localSpeed, which MovePosition turns into
						// units per second through deltaTime.
						Vector3 forward = model.TransformDirection(0f, 0f, localSpeed);
						rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + forward * Time.deltaTime);
						model.animation.Play(runAnim.name);
						// The flag stops a new ZombieRun call from being queued every frame;
						// Attack clears it again.
						if (!isZombieRun)
						{
							isZombieRun = true;
							Invoke("ZombieRun", 0.5f);
						}
					}
				}
				else if (Vector3.Distance(_me.position, player.position) <= attackDist)
				{
					// With speed 0, the MovePosition call inside Attack leaves the enemy in place.
					localSpeed = 0f;
					if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
					{
						model.animation.Stop(attackAnim.name);
					}
					Attack();
					PlayerPrefs.SetInt("hb8active", 1);
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					// While the flag stays true, each frame raises the label 0.1 units and queues
					// another clear, so the label drifts upward until the first clear runs 1.5 s
					// later.
					if (PlayerPrefs.GetInt("staticenemyminihealthbar8") == 2 && checkforscore)
					{
						enemyscore.text = "+100";
						enemyscore.transform.Translate(Vector3.up * 0.1f);
						Invoke("scoredisappear", 1.5f);
					}
					if (PlayerPrefs.GetInt("staticenemyminihealthbar8") == 1 && checkforscore2)
					{
						enemyscore2.text = "+100";
						enemyscore2.transform.Translate(Vector3.up * 0.1f);
						Invoke("scoredisappear2", 1.5f);
					}
					// Health 0 is the kill. The label, the "healthless" reset and the death sound
					// follow only while checkforscore3 is still true.
					if (PlayerPrefs.GetInt("staticenemyminihealthbar8") == 0)
					{
						damageGO.SetActive(false);
                        if (checkforscore3)
                        {
                            enemyscore3.text = "+100";
                            enemyscore3.transform.Translate(Vector3.up * 0.1f);
                            Invoke("scoredisappear3", 1.5f);
                            PlayerPrefs.SetInt("healthless", 0);
                            if (playdeathSound)
                                Invoke("PlayEnemyDeathSound", 0f);
                        }
						
					}
				}
				else
				{
					model.animation[attackAnim.name].layer = -1;
					localSpeed = tempspeed;
				}
			}
			else
			{
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
		}
	}

	public virtual void PlayEnemyDeathSound()
	{
		// Sound plays only when the "SoundOn" key holds the string "True"; the flag is cleared
		// either way, so the sound is tried once.
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			audio.PlayOneShot(enemyDie1, 3f);
		}
		playdeathSound = false;
	}

	public virtual void scoredisappear()
	{
		// Clearing the flag keeps Update from showing this label again, even if the health key
		// stays at that value.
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
		// Sets "healthless" to 1 on every call, including frames when a death or hit1 clip blocks
		// the attack.
		PlayerPrefs.SetInt("healthless", 1);
		if (!(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("hit1")))
		{
			// Example: a burst ending at time 12.4 sets the limit to 15, so the next burst waits
			// until Time.time passes 15.
			if (Time.time > stopMiniTankFireing)
			{
				Invoke("BulletFire", 0f);
			}
			model.animation.Play(attackAnim.name);
			// Spark reschedules itself every 25 s once started, so Attack starts it only while no
			// call is pending.
			if (!IsInvoking("Spark"))
			{
				Invoke("Spark", 0.5f);
			}
			gameObject.rigidbody.useGravity = true;
			model.animation[attackAnim.name].layer = 1;
			model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
			Vector3 forward = model.TransformDirection(0f, 0f, localSpeed);
			rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + forward * Time.deltaTime);
			model.animation.Play(runAnim.name);
			isZombieRun = false;
			// The raycast only draws debug lines in the Scene view, red to the hit point and green
			// for the reflected ray, and does not affect gameplay.
			if (model.animation.IsPlaying(attackAnim.name))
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
			// Limits the attack sound to one queued call at a time; ZombieHitPlayer clears the
			// flag after playing it.
			if (!isZombieHit)
			{
				isZombieHit = true;
				Invoke("ZombieHitPlayer", 1f);
			}
		}
	}

	public virtual void ZombieHitPlayer()
	{
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			audio.PlayOneShot(zombieAttack1, 2f);
		}
		isZombieHit = false;
	}

	public virtual void ZombieRun()
	{
	}

	public virtual void PlayerHit()
	{
		audio.PlayOneShot(playerHit1, 2f);
	}

	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture = false;
	}

	public virtual void Spark()
	{
		// The clone is destroyed after a tiny delay, so the flame object exists only very briefly.
		GameObject clone = (GameObject)Object.Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		Object.Destroy(clone, 7E-06f);
		Invoke("Spark", 25f);
	}

	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		// Creates a temporary object at the given position so the clip plays from there. This
		// object's own source also plays the clip at volume 2.
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource audioSource = (AudioSource)go.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.minDistance = 20f;
		audioSource.Play();
		audio.PlayOneShot(clip, 2f);
		// The temporary object is destroyed after the clip's length, so the returned source is
		// only valid until then.
		Object.Destroy(go, clip.length);
		return audioSource;
	}

	public virtual void BulletFire()
	{
		if (Time.time > nextFire)
		{
			isMachineFire = true;
			Transform instantiateBullet = Object.Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
			// Velocity is given in this enemy's local space (x -4, y -30, z bulletSpeed + 1000)
			// and turned into world space, so bullets fly mostly forward with a slight left and
			// downward drift.
			instantiateBullet.rigidbody.velocity = transform.TransformDirection(new Vector3(-4f, -30f, bulletSpeed + 1000f));
			// Keeps the new bullet from colliding with the enemy that fired it.
			Physics.IgnoreCollision(instantiateBullet.collider, collider, true);
			Object.Destroy(instantiateBullet.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets++;
			// After the 15th shot, the counter resets and firing pauses for about 3 s through
			// stopMiniTankFireing.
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
