/*
 * Runs one enemy that chases the player and attacks once close enough. Each Update first checks
 * shared static flags in order: the stop and pause flags, the player's health, and the activation
 * distance with the wave flag. Any of these can freeze the body and end the frame early. Beyond
 * attackDist the enemy turns and moves toward the player with the run animation. Within attackDist
 * it stops and calls Attack, which schedules bullets, flame sparks and attack sounds with delayed
 * Invoke calls. As PlayerFire.level1SE1health drops to 2, 1 and 0, floating score texts appear.
 * Start must run first because it finds the object named "Player", caches the transform and speed,
 * and sets the animation wrap modes.
 */
using System;
using UnityEngine;

[Serializable]
public class SEAIgroup1 : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance. Update freezes the body while the two distance transforms are
	/// farther apart than this.
	/// </summary>
	[NonSerialized]
	public static int enemyActivationDistanceG1 = 300;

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

	public GameObject cubecollider;

	public GameObject nextenemy;

	public Transform bullet;

	public Transform bulletPosition;

	public AudioClip enemyAudio;

	private float nextFire;

	private float fireRate = 1.3f;

	private float bulletSpeed = 5f;

	/// <summary>
	/// A whole-second game time. Attack schedules no BulletFire until Time.time passes it, and
	/// BulletFire sets it after a burst.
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

	/// <summary>
	/// Shared by all instances. PlayEnemyDeathSound clears it, so once one instance plays the death
	/// sound, the others skip it until a Start resets the flag.
	/// </summary>
	[NonSerialized]
	private static bool playdeathSound = true;

	public AudioClip enemyDie;

	public Transform player;

	public Transform model;

	private Transform _me;

	public Transform enemyForDist;

	public Transform playerForDist;

	public Transform checkHitByEnemy;

	public Transform flamePos;

	/// <summary>
	/// Holds the inspector speed so it can be restored when the player leaves attack range.
	/// </summary>
	private float tempspeed;

	public float localSpeed = 5f;

	public float attackDist = 5f;

	private float time;

	private float alpha;

	public meshcolor hbs;

	private bool isZombieHit;

	private bool isZombieRun;

	[NonSerialized]
	public static bool isZombieHitPlayer;

	public bool isDrawBloodTexture;

	public Texture bloodTexture;

	public GameObject flame;

	public PlayerProperties PlayerPropertiesVar;

	public GameObject enemyminihealthbar1;

	public GameObject enemyminihealthbar2;

	public GameObject enemyminihealthbar3;

	public TextMesh enemyscore;

	public TextMesh enemyscore2;

	public TextMesh enemyscore3;

	/// <summary>
	/// Each flag allows its score text to show until the matching scoredisappear call, 0.5 s later,
	/// clears the text and the flag.
	/// </summary>
	private bool checkforscore = true;

	private bool checkforscore2 = true;

	private bool checkforscore3 = true;

	public virtual void Start()
	{
		playdeathSound = true;
		gameObject.rigidbody.useGravity = true;
		// GameObject.Find returns null when no object has this name, so reading .transform would
		// then throw.
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me)
		{
			_me = transform;
		}
		// Animation states are indexed by clip name, so the model's Animation component must hold
		// clips with these names.
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	public virtual void Update()
	{
		// While the shared health is below 1, nextenemy is activated on every frame.
		if (PlayerFire.level1SE1health < 1)
		{
			nextenemy.SetActive(true);
		}
		if (SniperEnemyAI.enemiesStop)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			model.animation.Stop();
			return;
		}
		if (PlayerFire.isPause)
		{
			model.animation.Stop();
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			return;
		}
		if (model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace"))
		{
			if (PlayerFire.isPause)
			{
				model.animation.Stop();
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				return;
			}
		}
		if (PlayerProperties.playerHealth <= 0)
		{
			model.animation.Stop(attackAnim.name);
			model.animation.Play(idleAnim.name);
			return;
		}
		// Activation distance is measured between playerForDist and enemyForDist rather than
		// between player and _me.
		if (Vector3.Distance(playerForDist.position, enemyForDist.position) > enemyActivationDistanceG1 || !PlayerFire.chkwave1)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			return;
		}
		if (!model.animation.IsPlaying("Daying_on_belt") || !model.animation.IsPlaying("Daying_on_back") || !model.animation.IsPlaying("MG_Die_on_back") || !model.animation.IsPlaying("MG_Die_on_back"))
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		}
		// While a dying animation plays, the body is fully frozen and damageGO is hidden.
		if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			damageGO.SetActive(false);
		}
		if (!(Vector3.Distance(_me.position, player.position) <= attackDist))
		{
			if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("MG_Die_on_back"))
			{
				model.animation.Stop(attackAnim.name);
				localSpeed = tempspeed;
				isZombieHitPlayer = false;
				// The slerp factor is deltaTime * 9, so at 60 fps each frame turns about 15% of
				// the remaining angle. The next line clears pitch and roll so the model stays
				// upright.
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
				model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
				// This gives a world vector of length localSpeed along the model's forward axis.
				// At speed 5 and 50 fps the body moves 0.1 units per frame.
				Vector3 forward = model.TransformDirection(0f, 0f, localSpeed);
				rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + forward * Time.deltaTime);
				model.animation.Play(runAnim.name);
				if (!isZombieRun)
				{
					isZombieRun = true;
					// ZombieRun is scheduled only once per approach. Attack clears isZombieRun so
					// the next approach schedules it again.
					Invoke("ZombieRun", 0.5f);
				}
			}
			damageGO.SetActive(false);
		}
		else if (!(Vector3.Distance(_me.position, player.position) > attackDist))
		{
			// With speed at zero, the movement inside Attack moves the body by nothing.
			localSpeed = 0f;
			hbs.enabled = true;
			if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
			{
				model.animation.Stop(attackAnim.name);
			}
			Attack();
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			// This runs on every frame the condition holds. Each frame lifts the text by 0.07 and
			// queues another Invoke, and the first Invoke to fire clears the flag.
			if (PlayerFire.level1SE1health == 2 && checkforscore)
			{
				enemyscore.text = "+100";
				enemyscore.transform.Translate(Vector3.up * 0.07f);
				Invoke("scoredisappear", 0.5f);
			}
			if (PlayerFire.level1SE1health == 1 && checkforscore2)
			{
				enemyscore2.text = "+100";
				enemyscore2.transform.Translate(Vector3.up * 0.07f);
				Invoke("scoredisappear2", 0.5f);
			}
			if (PlayerFire.level1SE1health == 0)
			{
				// The sound preference is stored as a string and compared with "True".
				if (PlayerPrefs.GetString("SoundOn") == "True" && playdeathSound)
				{
					Invoke("PlayEnemyDeathSound", 0f);
				}
				damageGO.SetActive(false);
				if (checkforscore3)
				{
					// When the RLscr preference equals 1, the final score shows +300; otherwise it
					// shows +100.
					if (PlayerPrefs.GetInt("RLscr") == 1)
					{
						enemyscore3.text = "+300";
						enemyscore3.transform.Translate(Vector3.up * 0.07f);
						Invoke("scoredisappear3", 0.5f);
					}
					else
					{
						enemyscore3.text = "+100";
						enemyscore3.transform.Translate(Vector3.up * 0.07f);
						Invoke("scoredisappear3", 0.5f);
					}
				}
			}
		}
		else
		{
			damageGO.SetActive(false);
			model.animation[attackAnim.name].layer = -1;
			localSpeed = tempspeed;
		}
	}

	public virtual void PlayEnemyDeathSound()
	{
		audio.PlayOneShot(enemyDie, 3f);
		playdeathSound = false;
	}

	public virtual void Attack()
	{
		if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("hit1"))
		{
			// A BulletFire is queued 2.5 s ahead on each frame this holds. BulletFire's own
			// nextFire check keeps shots at least 1.3 s apart.
			if (Time.time > stopMiniTankFireing && PlayerFire.level1SE1health >= 1)
			{
				Invoke("BulletFire", 2.5f);
			}
			model.animation.Play(attackAnim.name);
			Invoke("Spark", 0.5f);
			gameObject.rigidbody.useGravity = true;
			// The attack clip goes on layer 1. Play stops only clips on the same layer by default,
			// so playing the run clip below does not stop the attack.
			model.animation[attackAnim.name].layer = 1;
			model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
			model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
			Vector3 forward = model.TransformDirection(0f, 0f, localSpeed);
			rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + forward * Time.deltaTime);
			model.animation.Play(runAnim.name);
			isZombieRun = false;
			if (model.animation.IsPlaying(attackAnim.name))
			{
				Vector3 direction = player.position - transform.position;
				RaycastHit hitInfo = default(RaycastHit);
				// The ray starts 0.5 units above the enemy and points toward the player. If the
				// first collider hit is not tagged Player or MainCamera, damageGO is hidden. The
				// reflected ray is only drawn as a debug line.
				if (Physics.Raycast(transform.position + new Vector3(0f, 0.5f, 0f), direction, out hitInfo))
				{
					Vector3 incomingVec = hitInfo.point - transform.position;
					Vector3 reflectVec = Vector3.Reflect(incomingVec, hitInfo.normal);
					Debug.DrawLine(transform.position, hitInfo.point, Color.red);
					Debug.DrawRay(hitInfo.point, reflectVec, Color.green);
					if (hitInfo.collider.tag != "Player" && hitInfo.collider.tag != "MainCamera")
					{
						damageGO.SetActive(false);
					}
				}
			}
			if (!isZombieHit)
			{
				isZombieHit = true;
				// isZombieHit limits the attack sound to one scheduled call at a time, 1.2 s after
				// the attack starts.
				Invoke("ZombieHitPlayer", 1.2f);
			}
		}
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

	public virtual void ZombieHitPlayer()
	{
		// The integer overload excludes the maximum, so the result is 0 or 1, each about half the
		// time.
		int zombieAudio = UnityEngine.Random.Range(0, 2);
		if (zombieAudio == 0)
		{
			audio.PlayOneShot(zombieAttack1, 2f);
		}
		else
		{
			audio.PlayOneShot(zombieAttack2, 2f);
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
		GameObject clone = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		Destroy(clone, 7E-06f);
	}

	/// <summary>
	/// Creates a temporary object at position whose AudioSource starts to be heard within 20 units.
	/// The clip also plays on this enemy's own source. The temporary object is destroyed after the
	/// clip's length.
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
		audio.PlayOneShot(clip, 2f);
		Destroy(go, clip.length);
		return audioSource;
	}

	public virtual void BulletFire()
	{
		if (!(Time.time > nextFire) || PlayerFire.level1SE1health < 1)
		{
			return;
		}
		isMachineFire = true;
		Transform instantiateBullet = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
		// The velocity is given in the enemy's local space, (-2.5, -4, 155), and turned into world
		// space, so shots fly mostly forward.
		instantiateBullet.rigidbody.velocity = transform.TransformDirection(new Vector3(-2.5f, -4f, bulletSpeed + 150f));
		// Stops the new bullet from colliding with the enemy that spawned it.
		Physics.IgnoreCollision(instantiateBullet.collider, collider, true);
		Destroy(instantiateBullet.gameObject, 2.5f);
		nextFire = Time.time + fireRate;
		countBullets++;
		// The counter resets after the 15th shot and firing pauses for about 3 s. For example, at
		// Time.time 42.7 the cast gives 42, so firing waits until after 45.
		if (countBullets > 14)
		{
			countBullets = 0;
			stopMiniTankFireing = 3 + (int)Time.time;
			isMachineFire = false;
		}
	}

	public virtual void Main()
	{
	}
}
