/*
 * Drives one enemy that stays frozen until the shared "enemy4" preference is 1 and the player is
 * within the activation distance, then chases the player and attacks once within attackDist.
 * Update runs each frame: it first obeys the global stop and pause flags, then either moves the
 * body toward the player or calls Attack, which schedules BulletFire, Spark and the attack sound
 * through Invoke. The enemy shares state with other code through PlayerPrefs keys and the static
 * isZombieHitPlayer flag. The health-bar key counting down 2, 1, 0 selects which "+100" score
 * popup appears.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticEnemyAIgroup3 : MonoBehaviour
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

	[NonSerialized]
	public static int enemyActivationDistanceG1 = 1001;

	public GameObject damageGO;

	public Transform bullet;

	public Transform bulletPosition;

	public AudioClip enemyAudio;

	/// <summary>
	/// Earliest Time.time for the next bullet; with fireRate 0.1 at most one bullet leaves every
	/// 0.1 seconds.
	/// </summary>
	private float nextFire = 0f;

	private float fireRate = 0.1f;

	private float bulletSpeed = 5f;

	/// <summary>
	/// Attack only schedules BulletFire once Time.time passes this value, which is stored truncated
	/// to whole seconds.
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
	/// Holds the starting localSpeed so the chase branch can restore it after the attack branch
	/// sets localSpeed to 0.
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
	public static bool isZombieHitPlayer;

	public bool isDrawBloodTexture = false;

	/// <summary>
	/// Each popup keeps rising while its flag is true; its scoredisappear method clears the flag
	/// after 1.5 seconds.
	/// </summary>
	private bool checkforscore = true;

	private bool checkforscore2 = true;

	private bool checkforscore3 = true;

	public Texture bloodTexture;

	public bool playdeathSound = true;

	public GameObject flame;

	public PlayerProperties PlayerPropertiesVar;

	public virtual void Start()
	{
		// Start overwrites these shared keys, so the enemy stays frozen until other code sets
		// "enemy4" to 1.
		PlayerPrefs.SetInt("staticenemyminihealthbar3", 3);
		PlayerPrefs.SetInt("enemy4", 0);
		PlayerPrefs.SetInt("healthless", 0);
		PlayerPrefs.SetInt("hb3active", 0);
		gameObject.rigidbody.useGravity = true;
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me)
			_me = transform;
		// The attack clip loops for as long as the enemy stays in range, while the idle clip plays
		// once.
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	public virtual void Update()
	{
		// The stop and pause flags are checked before anything else, so while either is set the
		// body never moves or animates.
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
			if (model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace"))
				if (PlayerFire.isPause)
				{
					model.animation.Stop();
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					return;
				}
			// Both conditions must hold; otherwise the final else freezes the body completely.
			if (Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistanceG1 && PlayerPrefs.GetInt("enemy4") == 1)
			{
				rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
				if (!model.animation.IsPlaying("Daying_on_belt") || !model.animation.IsPlaying("Daying_on_back") || !model.animation.IsPlaying("MG_Die_on_back") || !model.animation.IsPlaying("MG_Die_on_back"))
					rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
				// While a death clip plays, the body is fully frozen and damageGO is hidden.
				if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
				{
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					damageGO.SetActive(false);
				}
				if (Vector3.Distance(_me.position, player.position) > attackDist)
				{
					gameObject.rigidbody.useGravity = true;
					if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("MG_Die_on_back"))
					{
						model.animation.Stop(attackAnim.name);
						localSpeed = tempspeed;
						isZombieHitPlayer = false;
						// The factor deltaTime * 9 turns the model part of the way toward the
						// player each frame, and the next line removes pitch and roll so only the
						// yaw changes.
						model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
						model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
						Vector3 direction = model.TransformDirection(0f, 0f, localSpeed);
						// MovePosition moves the body localSpeed units per second along the
						// model's facing; at speed 5 and 0.02 s per frame, that is 0.1 units.
						rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + direction * Time.deltaTime);
						model.animation.Play(runAnim.name);
						// The isZombieRun guard schedules ZombieRun once per chase; Attack clears
						// it again.
						if (!isZombieRun)
						{
							isZombieRun = true;
							Invoke("ZombieRun", 0.5f);
						}
					}
				}
				else if (Vector3.Distance(_me.position, player.position) <= attackDist)
				{
					// A speed of zero makes the MovePosition call inside Attack add no movement.
					localSpeed = 0f;
					if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
						model.animation.Stop(attackAnim.name);
					Attack();
					PlayerPrefs.SetInt("hb3active", 1);
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					// The health-bar value selects the popup: 2 shows the first, 1 the second, and
					// 0 the third. Each popup moves 0.1 units up per frame until its flag clears.
					if (PlayerPrefs.GetInt("staticenemyminihealthbar3") == 2 && checkforscore)
					{
						enemyscore.text = "+100";
						enemyscore.transform.Translate(Vector3.up * 0.1f);
						Invoke("scoredisappear", 1.5f);
					}
					if (PlayerPrefs.GetInt("staticenemyminihealthbar3") == 1 && checkforscore2)
					{
						enemyscore2.text = "+100";
						enemyscore2.transform.Translate(Vector3.up * 0.1f);
						Invoke("scoredisappear2", 1.5f);
					}
					// At zero health, damageGO is hidden every frame. Resetting healthless and
					// playing the death sound happen only while checkforscore3 is still true.
					if (PlayerPrefs.GetInt("staticenemyminihealthbar3") == 0)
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
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}

	public virtual void PlayEnemyDeathSound()
	{
		// The sound plays only when "SoundOn" is exactly "True", but the flag clears either way,
		// so the attempt is made once.
		if (PlayerPrefs.GetString("SoundOn") == "True")
			audio.PlayOneShot(enemyDie1, 3f);
		playdeathSound = false;
	}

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
		// This is set on every call, even when a death or hit clip makes the method return early.
		PlayerPrefs.SetInt("healthless", 1);
		if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("hit1"))
			return;
		// Firing waits until after the burst cooldown. For example, if the fifteenth bullet fires
		// at 12.7 s, the cooldown becomes 15, so firing resumes after 2.3 s.
		if (!(Time.time <= stopMiniTankFireing))
			Invoke("BulletFire", 0f);
		model.animation.Play(attackAnim.name);
		// Spark reschedules itself every 25 seconds, and the IsInvoking check keeps a second chain
		// from starting.
		if (!IsInvoking("Spark")) Invoke("Spark", 0.5f);
		gameObject.rigidbody.useGravity = true;
		// On layer 1, the attack clip is not stopped by the runAnim Play below, because Play by
		// default stops only clips on its own layer.
		model.animation[attackAnim.name].layer = 1;
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		Vector3 direction = model.TransformDirection(0f, 0f, localSpeed);
		rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + direction * Time.deltaTime);
		model.animation.Play(runAnim.name);
		isZombieRun = false;
		if (model.animation.IsPlaying(attackAnim.name))
		{
			Vector3 directionOfPlayer = player.position - transform.position;
			RaycastHit hit = default(RaycastHit);
			// The ray starts 0.5 units up and points at the player. Its only effect is drawing the
			// hit line and its reflection as debug lines in the editor.
			if (Physics.Raycast(transform.position + new Vector3(0f, 0.5f, 0f), directionOfPlayer, out hit))
			{
				Vector3 incomingVec = hit.point - transform.position;
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.DrawRay(hit.point, reflectVec, Color.green);
			}
		}
		if (!isZombieHit)
		{
			// Only one ZombieHitPlayer call is pending at a time, so the attack sound plays at
			// most about once per second.
			isZombieHit = true;
			Invoke("ZombieHitPlayer", 1f);
		}
	}

	public virtual void ZombieHitPlayer()
	{
		if (PlayerPrefs.GetString("SoundOn") == "True")
			audio.PlayOneShot(zombieAttack1, 2f);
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
		// The flame copy is destroyed almost at once, after 7E-06 seconds.
		GameObject Clone = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		Destroy(Clone, 7E-06f);
		Invoke("Spark", 25f);
	}

	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		// The temporary object carries its own AudioSource at the given position and is destroyed
		// after clip.length seconds. The clip also plays on this object's own audio at volume 2.
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20f;
		source.Play();
		audio.PlayOneShot(clip, 2f);
		Destroy(go, clip.length);
		return source;
	}

	public virtual void BulletFire()
	{
		if (!(Time.time <= nextFire))
		{
			isMachineFire = true;
			Transform bulletClone = (Transform)Instantiate(bullet, bulletPosition.position, bulletPosition.rotation);
			// The local vector (-4, -30, bulletSpeed + 1000) is turned into world space by this
			// enemy's transform, not by bulletPosition.
			bulletClone.rigidbody.velocity = transform.TransformDirection(new Vector3(-4f, -30f, bulletSpeed + 1000f));
			// The bullet ignores this enemy's collider so it cannot hit its shooter, and it is
			// destroyed after 2.5 seconds.
			Physics.IgnoreCollision(bulletClone.collider, collider, true);
			Destroy(bulletClone.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets++;
			// The check passes when the fifteenth bullet of a burst is counted, which resets the
			// count and starts a cooldown of about three seconds.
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
