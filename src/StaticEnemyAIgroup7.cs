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

	private float fireRate = 0.1f;

	private float bulletSpeed = 5f;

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
		// The bar count starts at 3; Update shows one "+100" popup as it reaches 2, 1 and 0.
		PlayerPrefs.SetInt("staticenemyminihealthbar8", 3);
		// Update stays frozen until "enemy8" reads 1, so the enemy starts inactive.
		PlayerPrefs.SetInt("enemy8", 0);
		PlayerPrefs.SetInt("healthless", 0);
		PlayerPrefs.SetInt("hb8active", 0);
		this.gameObject.rigidbody.useGravity = true;
		this.player = GameObject.Find("Player").transform;
		this.tempspeed = this.localSpeed;
		// Falls back to this object's own transform when _me is not assigned.
		bool flag = !this._me;
		if (flag)
		{
			this._me = base.transform;
		}
		this.model.animation[this.attackAnim.name].wrapMode = WrapMode.Loop;
		this.model.animation[this.idleAnim.name].wrapMode = WrapMode.Once;
		this.bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	public virtual void Update()
	{
		// The global stop is checked before pause and freezes the body in either case.
		bool flag = SniperEnemyAI.enemiesStop;
		if (flag)
		{
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			this.model.animation.Stop();
		}
		else
		{
			bool isPause = PlayerFire.isPause;
			if (isPause)
			{
				this.model.animation.Stop();
				this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
			else
			{
				bool flag2 = this.model.transform.animation.IsPlaying("hit1") || this.model.transform.animation.IsPlaying("fallBack") || this.model.transform.animation.IsPlaying("fallToFace");
				if (flag2)
				{
					bool isPause2 = PlayerFire.isPause;
					if (isPause2)
					{
						this.model.animation.Stop();
						this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						return;
					}
				}
				bool flag3 = Vector3.Distance(this.playerForDist.position, this.enemyForDist.position) <= (float)StaticEnemyAIgroup7.enemyActivationDistanceG1 && PlayerPrefs.GetInt("enemy8") == 1;
				if (flag3)
				{
					this.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
					bool flag4 = !this.model.animation.IsPlaying("Daying_on_belt") || !this.model.animation.IsPlaying("Daying_on_back") || !this.model.animation.IsPlaying("MG_Die_on_back") || !this.model.animation.IsPlaying("MG_Die_on_back");
					if (flag4)
					{
						this.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
					}
					bool flag5 = this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_back");
					if (flag5)
					{
						this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						this.damageGO.SetActive(false);
					}
					bool flag6 = Vector3.Distance(this._me.position, this.player.position) > this.attackDist;
					if (flag6)
					{
						this.gameObject.rigidbody.useGravity = true;
						bool flag7 = !this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_on_back") && !this.model.animation.IsPlaying("MG_Die_on_back");
						if (flag7)
						{
							this.model.animation.Stop(this.attackAnim.name);
							// tempspeed keeps the inspector speed so it can be restored after
							// attacking sets localSpeed to 0.
							this.localSpeed = this.tempspeed;
							StaticEnemyAIgroup7.isZombieHitPlayer = false;
							this.model.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(this.player.position - this.model.position), Time.deltaTime * 9f);
							// Keeps only the yaw so the model never tilts when the player stands
							// higher or lower.
							this.model.eulerAngles = new Vector3(0f, this.model.eulerAngles.y, 0f);
							Vector3 lhs = this.model.TransformDirection(0f, 0f, this.localSpeed);
							// Moves localSpeed units per second along the model's facing; at 5 and
							// 60 fps that is about 0.08 units a frame.
							this.rigidbody.MovePosition(new Vector3(this.rigidbody.position.x, this.rigidbody.position.y, this.rigidbody.position.z) + lhs * Time.deltaTime);
							this.model.animation.Play(this.runAnim.name);
							bool flag8 = !this.isZombieRun;
							if (flag8)
							{
								this.isZombieRun = true;
								// isZombieRun stops this from being rescheduled every frame;
								// Attack clears it.
								base.Invoke("ZombieRun", 0.5f);
							}
						}
					}
					else
					{
						bool flag9 = Vector3.Distance(this._me.position, this.player.position) <= this.attackDist;
						if (flag9)
						{
							// A speed of zero keeps the MovePosition inside Attack from moving the
							// enemy while it fires.
							this.localSpeed = 0f;
							bool flag10 = this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_back");
							if (flag10)
							{
								this.model.animation.Stop(this.attackAnim.name);
							}
							this.Attack();
							PlayerPrefs.SetInt("hb8active", 1);
							this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
							bool flag12 = PlayerPrefs.GetInt("staticenemyminihealthbar8") == 2 && this.checkforscore;
							if (flag12)
							{
								this.enemyscore.text = "+100";
								// The popup climbs 0.1 units every frame until its Invoke clears
								// it; at 60 fps that is about 9 units over the 1.5 s.
								this.enemyscore.transform.Translate(Vector3.up * 0.1f);
								base.Invoke("scoredisappear", 1.5f);
							}
							bool flag13 = PlayerPrefs.GetInt("staticenemyminihealthbar8") == 1 && this.checkforscore2;
							if (flag13)
							{
								this.enemyscore2.text = "+100";
								this.enemyscore2.transform.Translate(Vector3.up * 0.1f);
								base.Invoke("scoredisappear2", 1.5f);
							}
							bool flag14 = PlayerPrefs.GetInt("staticenemyminihealthbar8") == 0;
							if (flag14)
							{
								this.damageGO.SetActive(false);
                                if (checkforscore3)
                                {
                                    enemyscore3.text = "+100";
                                    enemyscore3.transform.Translate(Vector3.up * 0.1f);
                                    base.Invoke("scoredisappear3", 1.5f);
                                    // Attack above sets healthless to 1 every frame, so clearing
                                    // it after that call leaves it 0 for this frame.
                                    PlayerPrefs.SetInt("healthless", 0);
                                    // PlayEnemyDeathSound clears playdeathSound, so frames that
                                    // repeat this branch before scoredisappear3 runs do not queue
                                    // the sound again.
                                    if (playdeathSound)
                                        base.Invoke("PlayEnemyDeathSound", 0f);
                                }
								
							}
						}
						else
						{
							this.model.animation[this.attackAnim.name].layer = -1;
							this.localSpeed = this.tempspeed;
						}
					}
				}
				else
				{
					this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				}
			}
		}
	}

	public virtual void PlayEnemyDeathSound()
	{
		// Sound plays only when the stored string is exactly "True".
		bool flag = PlayerPrefs.GetString("SoundOn") == "True";
		if (flag)
		{
			this.audio.PlayOneShot(this.enemyDie1, 3f);
		}
		this.playdeathSound = false;
	}

	public virtual void scoredisappear()
	{
		this.enemyscore.text = string.Empty;
		this.checkforscore = false;
	}

	public virtual void scoredisappear2()
	{
		this.enemyscore2.text = string.Empty;
		this.checkforscore2 = false;
	}

	public virtual void scoredisappear3()
	{
		this.enemyscore3.text = string.Empty;
		this.checkforscore3 = false;
	}

	public virtual void Attack()
	{
		PlayerPrefs.SetInt("healthless", 1);
		bool flag = this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("hit1");
		if (!flag)
		{
			// stopMiniTankFireing holds a whole-second time stamp set by BulletFire; until it
			// passes, no shots start even though Attack runs every frame.
			bool flag2 = Time.time > this.stopMiniTankFireing;
			if (flag2)
			{
				base.Invoke("BulletFire", 0f);
			}
			this.model.animation.Play(this.attackAnim.name);
			// Spark reschedules itself every 25 s once started, so Attack starts it only while no
			// call is pending.
			if (!base.IsInvoking("Spark"))
			{
				base.Invoke("Spark", 0.5f);
			}
			this.gameObject.rigidbody.useGravity = true;
			// Layer 1 lets the attack clip override the run clip on the lower layer; the
			// out-of-range branch drops it back to -1.
			this.model.animation[this.attackAnim.name].layer = 1;
			this.model.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(this.player.position - this.model.position), Time.deltaTime * 9f);
			Vector3 lhs = this.model.TransformDirection(0f, 0f, this.localSpeed);
			this.rigidbody.MovePosition(new Vector3(this.rigidbody.position.x, this.rigidbody.position.y, this.rigidbody.position.z) + lhs * Time.deltaTime);
			this.model.animation.Play(this.runAnim.name);
			this.isZombieRun = false;
			bool flag4 = this.model.animation.IsPlaying(this.attackAnim.name);
			if (flag4)
			{
				// These lines only draw in the Scene view; nothing here affects play.
				Vector3 v = this.player.position - this.transform.position;
				RaycastHit raycastHit = default(RaycastHit);
				bool flag5 = Physics.Raycast(this.transform.position + new Vector3(0f, 0.5f, 0f), v, out raycastHit);
				if (flag5)
				{
					Vector3 v2 = raycastHit.point - this.transform.position;
					Vector3 v3 = Vector3.Reflect(v2, raycastHit.normal);
					Debug.DrawLine(this.transform.position, raycastHit.point, Color.red);
					Debug.DrawRay(raycastHit.point, v3, Color.green);
				}
			}
			bool flag6 = !this.isZombieHit;
			if (flag6)
			{
				this.isZombieHit = true;
				// isZombieHit limits the attack sound to one per second.
				base.Invoke("ZombieHitPlayer", 1f);
			}
		}
	}

	public virtual void ZombieHitPlayer()
	{
		bool flag = PlayerPrefs.GetString("SoundOn") == "True";
		if (flag)
		{
			this.audio.PlayOneShot(this.zombieAttack1, 2f);
		}
		this.isZombieHit = false;
	}

	public virtual void ZombieRun()
	{
	}

	public virtual void PlayerHit()
	{
		this.audio.PlayOneShot(this.playerHit1, 2f);
	}

	public virtual void ForDrawingBloodTexture()
	{
		this.isDrawBloodTexture = false;
	}

	public virtual void Spark()
	{
		GameObject gameObject = (GameObject)Object.Instantiate(this.flame, this.flamePos.transform.position, this.flamePos.transform.rotation);
		// The delay is shorter than a frame, so the flash lasts about one frame.
		Object.Destroy(gameObject, 7E-06f);
		base.Invoke("Spark", 25f);
	}

	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject gameObject = new GameObject("One shot audio");
		gameObject.transform.position = position;
		AudioSource audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.minDistance = 20f;
		audioSource.Play();
		this.audio.PlayOneShot(clip, 2f);
		// The temporary object lives only as long as the clip.
		Object.Destroy(gameObject, clip.length);
		return audioSource;
	}

	public virtual void BulletFire()
	{
		bool flag = Time.time > this.nextFire;
		if (flag)
		{
			this.isMachineFire = true;
			Transform transform = Object.Instantiate(this.bullet, this.bulletPosition.position, this.bulletPosition.rotation) as Transform;
			// Velocity is in this transform's local space: 1005 forward, 30 down and 4 sideways,
			// so shots lead slightly low and off-centre.
			transform.rigidbody.velocity = this.transform.TransformDirection(new Vector3(-4f, -30f, this.bulletSpeed + 1000f));
			// Stops the new bullet from striking this enemy's own collider where it spawns.
			Physics.IgnoreCollision(transform.collider, this.collider, true);
			Object.Destroy(transform.gameObject, 2.5f);
			this.nextFire = Time.time + this.fireRate;
			this.countBullets++;
			// A burst is 15 bullets, 0.1 s apart, so about 1.5 s of firing before the pause.
			bool flag2 = this.countBullets > 14;
			if (flag2)
			{
				this.countBullets = 0;
				// The cast truncates, so the pause after a burst is 2 to 3 seconds: at Time.time
				// 10.7 firing resumes at 13, after 2.3 s.
				this.stopMiniTankFireing = (int)(3f + Time.time);
				this.isMachineFire = false;
			}
		}
	}

	public new virtual void Main()
	{
	}
}
