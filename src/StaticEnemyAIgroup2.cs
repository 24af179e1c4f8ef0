/*
 * Drives one ground enemy that stays locked in place until the player is within the shared
 * activation distance and the "enemy3" PlayerPrefs key reads 1. Once active, it turns and runs
 * toward the player, and inside attackDist it stops and attacks. Update picks the mode each frame.
 * Attack starts rate-limited bullets from BulletFire, a repeating flame from Spark and a sound
 * from ZombieHitPlayer, all through delayed Invoke calls guarded by flags. State is shared through
 * PlayerPrefs keys and static flags of other classes, and Start must run first because it resets
 * those keys and finds the player.
 */
using UnityEngine;

[System.Serializable]
public class StaticEnemyAIgroup2 : MonoBehaviour { 

	public AnimationClip	walkAnim;
	public AnimationClip	runAnim;
	public AnimationClip	pointingGunAnim;
	public AnimationClip	fireStandingAnim;
	public AnimationClip	fireWalkingAnim;
	public AnimationClip	fireRunningAnim;
	public AnimationClip	fireSittingAnim;
	public AnimationClip	fromStandToSquatAnim;
	public AnimationClip	fromSquatToStandAnim;
	public AnimationClip	dyingonBackAnim;
	public AnimationClip	dyingOnBeltAnim;
	public AnimationClip	idleAnim;
	public AnimationClip	attackAnim;
	public GameObject damageGO;
	public Transform bullet;
	public Transform bulletPosition;
	private float nextFire;
	/// <summary>
	/// Minimum seconds between bullets; at 0.1, BulletFire spawns at most about ten per second
	/// however often it is invoked.
	/// </summary>
	float fireRate = 0.1f;
	float bulletSpeed = 5.0f;
	/// <summary>
	/// BulletFire sets this to the whole second three seconds after each 15-bullet burst; a burst
	/// ending at Time.time 12.7 stores 15.
	/// </summary>
	private int stopMiniTankFireing = 0;
	int	countBullets = 0;
	bool isMachineFire = false;
	public PlayerRotation SPlayerRotation;
	public AudioClip enemyAudio;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip enemyDie1;
	public AudioClip enemyDie2;

	public GameObject	enemyminihealthbar1;
	public GameObject	enemyminihealthbar2;
	public GameObject	enemyminihealthbar3;
	public Transform	player;
	public Transform	model;
	private Transform	_me;
	public Transform	enemyForDist;
	public Transform	playerForDist;
	public Transform	checkHitByEnemy;
	public Transform	flamePos;
	/// <summary>
	/// Copy of the inspector speed taken in Start, so the chase branch can restore it after the
	/// close-range branch sets localSpeed to 0.
	/// </summary>
	private float testspeed;
	public	float	localSpeed =  5.0f;
	public	float	attackDist =  5;

	private	float	time;
	private	float	alpha;

	public TextMesh enemyscore;
	public TextMesh enemyscore2;
	public TextMesh enemyscore3;

	private	bool	isZombieHit = false;
	private	bool	isZombieRun = false;
	/// <summary>
	/// Static, so one value applies to every instance; it is compared against the distance between
	/// playerForDist and enemyForDist.
	/// </summary>
	public	static	int enemyActivationDistanceG1= 1001;
	public 	static 	bool isZombieHitPlayer = false;
	public	bool	isDrawBloodTexture=false;

	bool checkforscore = true;
	bool checkforscore2 = true;
	bool checkforscore3 = true;

	public Texture bloodTexture;
	public PlayerProperties PlayerPropertiesVar;

	//function for starting the game
	public virtual void Start () {

		// The start value 3 matches none of the 2, 1 or 0 cases that Update checks, so no score
		// popup shows until this key changes.
		PlayerPrefs.SetInt("staticenemyminihealthbar2", 3); //I took this parameter in order to add score when  health goes to zero
		// Keeps the enemy inactive, since Update only chases or attacks when this key reads 1.
		PlayerPrefs.SetInt("enemy3", 0);
		PlayerPrefs.SetInt("healthless", 0);
		PlayerPrefs.SetInt("hb2active",0);

		gameObject.rigidbody.useGravity = true;
		player = GameObject.Find("Player").transform;
		testspeed = localSpeed;
		if(_me == null) _me = transform;

		// Looping keeps the attack clip running for as long as the enemy stays in range, because
		// Attack replays it each frame.
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;

		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}



	//function for updating game
	public virtual void Update () {

		// Global stop and pause both lock every position axis and rotation, stop all clips and
		// skip the rest of the frame.
		if(SniperEnemyAI.enemiesStop)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

			model.animation.Stop();
			return;
		}

		if(PlayerFire.isPause)
		{
			model.animation.Stop();
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

			return;
		}

		if(	(model.transform.animation.IsPlaying("hit1"))	||
			(model.transform.animation.IsPlaying("fallBack"))||
			(model.transform.animation.IsPlaying("fallToFace"))
		)
		if(PlayerFire.isPause)
		{
			model.animation.Stop();
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

			return;
		}

		// Outside the activation range, or while enemy3 is not 1, the final else locks the body in
		// place.
		if(Vector3.Distance(playerForDist.position, enemyForDist.position)<= enemyActivationDistanceG1  &&  PlayerPrefs.GetInt("enemy3")==1)
		{
			// Locks X and Z but leaves Y free, so gravity can still settle the body.
			rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			
			// The rotation lock is added whenever any listed death clip is not playing. The block
			// after it also locks Y while a death clip plays and hides damageGO.
			if(!model.animation.IsPlaying("Daying_on_belt")||
			   !model.animation.IsPlaying("Daying_on_back")||
			   !model.animation.IsPlaying("MG_Die_on_back")||
			   !model.animation.IsPlaying("MG_Die_on_back"))
			
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			
			
			if(model.animation.IsPlaying("Daying_on_belt")||
			   model.animation.IsPlaying("Daying_on_back")||
			   model.animation.IsPlaying("MG_Die_on_back")||
			   model.animation.IsPlaying("MG_Die_on_back"))
			   
			{ 
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
				damageGO.SetActive(false);
			}


			// Beyond attackDist the enemy chases, unless a death clip is playing.
			if(	Vector3.Distance(_me.position, player.position) > attackDist	)
			{
				gameObject.rigidbody.useGravity = true;

				if(!model.animation.IsPlaying("Daying_on_belt")&&
				   !model.animation.IsPlaying("Daying_on_back")&&
				   !model.animation.IsPlaying("MG_Die_on_back")&&
				   !model.animation.IsPlaying("MG_Die_on_back"))
				{
					model.animation.Stop(attackAnim.name);

					localSpeed =testspeed;
					isZombieHitPlayer = false;
					
					//face towards the player
					model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position-model.position), Time.deltaTime *9); //Smoothly turn towards the player
					
					
	            	//Rotate only around y axis
					model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
					// Forward step of localSpeed units per second along the model's facing, scaled
					// by Time.deltaTime below; speed 5 at 60 fps moves about 0.083 units per
					// frame.
					var curMove =  model.TransformDirection(0,0,localSpeed);
					
					rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + curMove * Time.deltaTime);
					model.animation.Play(runAnim.name);
					// The flag stops ZombieRun from being queued every frame. Attack clears it, so
					// the next chase schedules it again.
					if(!isZombieRun)
					{
						isZombieRun = true;
						Invoke("ZombieRun",0.5f);
					}
				}
			}
			else
			{
				//Close to player
				if(	Vector3.Distance(_me.position, player.position) <= attackDist	)
				{
					// Zero speed makes the forward step inside Attack zero, so the enemy turns in
					// place while attacking.
					localSpeed =0;
					
					if(model.animation.IsPlaying("Daying_on_belt")||
					   model.animation.IsPlaying("Daying_on_back")||
					   model.animation.IsPlaying("MG_Die_on_back")||
					   model.animation.IsPlaying("MG_Die_on_back"))
						model.animation.Stop(attackAnim.name);
					
					Attack();
					PlayerPrefs.SetInt("hb2active",1);
					// RigidbodyConstraints.None is 0, so ~None has every bit set and the
					// expression equals FreezeAll.
					rigidbody.constraints = RigidbodyConstraints.FreezeAll & ~(RigidbodyConstraints.None);
					// The value of this key picks the popup: 2 uses the first TextMesh, 1 the
					// second, and 0 the third, which also hides damageGO and plays the death
					// sound.
					if(PlayerPrefs.GetInt("staticenemyminihealthbar2")==2)
					{
						if(checkforscore == true){
							enemyscore.text = "+100";
							// This runs every frame while the flag stays true, so the text climbs
							// 0.1 units per frame and a clear is queued each frame. The first
							// clear runs 1.5 s after the first frame, resets the flag and ends the
							// climb.
							enemyscore.transform.Translate(Vector3.up * 0.1f);
							Invoke("scoredisappear", 1.5f);
						}
					}
					if(PlayerPrefs.GetInt("staticenemyminihealthbar2")==1)
					{
						if(checkforscore2 == true){
							enemyscore2.text = "+100";
							enemyscore2.transform.Translate(Vector3.up * 0.1f);
							Invoke("scoredisappear2", 1.5f);
						}
					}
					if(PlayerPrefs.GetInt("staticenemyminihealthbar2")==0)
					{
						damageGO.SetActive(false);
						if(checkforscore3 == true){
							enemyscore3.text = "+100";
							enemyscore3.transform.Translate(Vector3.up * 0.1f);
							Invoke("scoredisappear3", 1.5f);

							PlayerPrefs.SetInt("healthless",0);

							// PlayEnemyDeathSound clears playdeathSound, so later frames stop
							// scheduling it.
							if(playdeathSound)
								Invoke("PlayEnemyDeathSound",0);
						}
					}

				}
				else
				{
					model.animation[attackAnim.name].layer = -1;
					localSpeed =testspeed;
				}

			}
		}else{
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		}
	}



	public virtual void PlayEnemyDeathSound()
	{
		//play enemy death sound only
		if(PlayerPrefs.GetString("SoundOn") == "True")
		audio.PlayOneShot(enemyDie1, 3.0f);
		playdeathSound = false;
	}
		
	/// <summary>
	/// Clearing the flag stops Update from refreshing this popup; nothing in this class sets it
	/// true again.
	/// </summary>
	public virtual void scoredisappear()
	{
		enemyscore.text = "";
		checkforscore = false;
	} 

	public virtual void scoredisappear2()
	{
		enemyscore2.text = "";
		checkforscore2 = false;
	} 

	public virtual void scoredisappear3()
	{
		enemyscore3.text = "";
		checkforscore3 = false;
	} 


	public	bool playdeathSound = true;
	//Attack the player
	public virtual void Attack()
	{
		// No attack while a death clip or the hit1 reaction plays.
		if(model.animation.IsPlaying("Daying_on_belt")||
		   model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back")||
		   model.animation.IsPlaying("hit1"))
		   return;

		// Invoked every frame in range, but the nextFire check in BulletFire limits the real spawn
		// rate.
		Invoke("BulletFire",0);

		model.animation.Play(attackAnim.name);

		// Spark reschedules itself, so after its first run IsInvoking stays true and no second
		// chain starts.
		if(!IsInvoking("Spark")) Invoke("Spark",0.5f);

			gameObject.rigidbody.useGravity = true;

			// Animation.Play stops only clips on the same layer, so putting attack on layer 1
			// keeps the run clip played below from cutting it off.
			model.animation[attackAnim.name].layer = 1;

			PlayerPrefs.SetInt("healthless",1);

			//face towards the player
			model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position-model.position), Time.deltaTime *9); //Smoothly turn towards the player

			var curMove =  model.TransformDirection(0,0,localSpeed);
			
			rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + curMove * Time.deltaTime);
			
			model.animation.Play(runAnim.name);
			
			// Resetting lets the chase branch queue ZombieRun again after the player leaves
			// attackDist.
			isZombieRun = false;
			
			if(model.animation.IsPlaying(attackAnim.name))
			{
				var fwd = player.position-transform.position;
				RaycastHit hit;
				
				// The ray starts 0.5 units above the pivot and points toward the player. The red
				// hit line and green reflection only appear as debug drawing.
				if(Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), fwd, out hit))
				{
			

					 var hitDiff = hit.point - transform.position;
					 var dbgReflectedDir = Vector3.Reflect(hitDiff, hit.normal);
						Debug.DrawLine( transform.position, hit.point, Color.red );
						Debug.DrawRay( hit.point, dbgReflectedDir, Color.green ); // Debug.DrawRay need Unity 3.5 in your project version
			
				}
			}
	

			// Only one attack sound can be pending at a time; ZombieHitPlayer clears the flag
			// after one second, so the sound plays at most once per second.
			if(!isZombieHit)
			{
				isZombieHit = true;
				Invoke("ZombieHitPlayer", 1);
			}			
		
	}

	//hit the player with zombie
	public virtual void ZombieHitPlayer()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
		audio.PlayOneShot(zombieAttack1, 2.0f);

		isZombieHit = false;
	}

	public virtual void ZombieRun()
	{

	}


	//When enemy hit player, audio plays
	public virtual void PlayerHit()
	{
		audio.PlayOneShot(playerHit1, 2.0f);
	}



	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture = false;
	}



	public	GameObject flame;

	//Shoot flame
	public virtual void Spark()
	{
		// Each flame is destroyed almost at once, and the next one comes 25 seconds later.
		GameObject spark1 = (GameObject)Instantiate(flame,flamePos.transform.position, flamePos.transform.rotation);
		
		Destroy(spark1,0.000007f);
		
		Invoke("Spark", 25);
	}

	//Spawn object
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		// A temporary object plays the clip at a world position with minDistance 20 and is
		// destroyed after clip.length seconds. The clip also plays once more on this object's own
		// AudioSource.
		var go =  new GameObject("One shot audio");
		go.transform.position = position;
		
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20;
		source.Play();

		audio.PlayOneShot(clip, 2.0f);

		Destroy(go, clip.length);
		return source;
	}

	//spawn bullet
	public virtual void BulletFire()
	{
		if(Time.time > nextFire)
		{
			isMachineFire = true;
			Transform go = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
			// TransformDirection rotates the local vector (-5.5, -50, 2005) by this object's
			// rotation, so the bullet flies mostly forward with a slight left and downward drift.
			go.rigidbody.velocity = transform.TransformDirection(new Vector3(-5.5f, -50, bulletSpeed+2000));
			// Ignoring this enemy's own collider keeps the bullet from hitting its shooter when it
			// spawns.
			Physics.IgnoreCollision(go.collider, collider);
			Destroy(go.gameObject, 2.5f);
			nextFire = Time.time + fireRate;

			countBullets = countBullets +1;

			// After 15 bullets the count restarts and isMachineFire is cleared.
			if(countBullets>14)
			{
				countBullets = 0;
	   			stopMiniTankFireing = (int)(3 + Time.time);
				isMachineFire = false;
			}
		}
	}
}
