/*
 * Drives one enemy soldier each frame. While the game is neither paused nor stopped and the player
 * lives, it wakes when the player comes within the shared activation distance during wave one. It
 * runs toward the player until within attackDist, then stands frozen and attacks. Attack schedules
 * delayed BulletFire and Spark calls and a throttled attack sound, while Update shows floating
 * score text as the shared PlayerFire.level1SE7health counter drops to 2, 1 and 0. BulletFire
 * updates nextFire, countBullets and stopMiniTankFireing, which limit fire into bursts; static
 * flags are shared by every instance of the class.
 */
using UnityEngine;
[System.Serializable]
			
public class SEAIgroup8 : MonoBehaviour {
	
	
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
	
	public Transform bullet;
	public Transform bulletPosition;
	public AudioClip enemyAudio;
	/// <summary>
	/// Earliest Time.time at which BulletFire may spawn another bullet; it moves ahead by fireRate
	/// after each shot.
	/// </summary>
	private float nextFire;
	/// <summary>
	/// Seconds between shots; with 15 shots per burst, a burst lasts about 14 × 1.3 = 18.2 seconds.
	/// </summary>
	private float fireRate = 1.3f;
	/// <summary>
	/// Added to 150 in BulletFire, giving a forward bullet speed of 155 units per second along the
	/// local z axis.
	/// </summary>
	private float bulletSpeed = 5.0f;
	
	/// <summary>
	/// Whole-second Time.time until which Attack queues no new BulletFire calls; BulletFire sets it
	/// about three seconds ahead after each burst.
	/// </summary>
	private int stopMiniTankFireing;
	/// <summary>
	/// Shots fired in the current burst; after the fifteenth it returns to zero.
	/// </summary>
	private int countBullets;
	private bool isMachineFire;
 public  PlayerRotation SPlayerRotation;
	
		public AudioClip zombieFootStep;
		public AudioClip zombieAttack1;
		public AudioClip zombieAttack2;
		
        public AudioClip playerHit1;
		public AudioClip playerHit2;
		public AudioClip enemyDie;
	// The amazing Zombie!
    // The object we'll be attacking and rotating towards.
    public  Transform player;
    // Our zombie model.
    public  Transform model;
    // For speed, get a reference to the transform component.
    private Transform _me;
    public Transform enemyForDist;
    public  Transform playerForDist;
    public  Transform checkHitByEnemy;

	public  Transform flamePos;
	

    /// <summary>
    /// Copy of the inspector localSpeed taken in Start, so chasing can restore the speed after
    /// attacking sets localSpeed to zero.
    /// </summary>
    private float tempspeed;
    // The speed at which we'll walk.
    public  float localSpeed = 5;
    // The distance to attack from.
    public  float attackDist = 5;
    private float time;

    private float alpha;
	
	private bool isZombieHit;
	private bool isZombieRun;
	/// <summary>
	/// Static, so one death sound plays for all instances together; Start sets it back to true and
	/// PlayEnemyDeathSound clears it.
	/// </summary>
	[System.NonSerialized]
	private static bool playdeathSound =true;
	
	/// <summary>
	/// Static and shared: it is cleared whenever any instance chases, and nothing in this class
	/// sets it to true.
	/// </summary>
	[System.NonSerialized]
	public static	bool isZombieHitPlayer;
	
    public  bool isDrawBloodTexture;
	public  Texture bloodTexture;
	
	public GameObject flame;
	
	public PlayerProperties PlayerPropertiesVar;
	
	public GameObject enemyminihealthbar1;
	public GameObject enemyminihealthbar2;
	public GameObject enemyminihealthbar3;
	
	public TextMesh enemyscore ;
	public TextMesh enemyscore2;
	public TextMesh enemyscore3;
	
	/// <summary>
	/// Each flag allows one score popup; the matching scoredisappear method clears it.
	/// </summary>
	private bool checkforscore=true;
	private bool checkforscore2=true;
	private bool checkforscore3=true;
	
	
	public GameObject nextenemy;
    /// <summary>
    /// Static, so changing it changes the wake-up range of every instance at once.
    /// </summary>
    [System.NonSerialized]
    public static int enemyActivationDistanceG1 = 300;

    /// <summary>
    /// Resets the shared death-sound flag and the RLSCORE preference, finds the object named
    /// Player, and saves the starting speed before anything changes localSpeed.
    /// </summary>
    public virtual void Start () {
		
		playdeathSound=true;
		
		PlayerPrefs.SetInt("RLSCORE", 0);
		
		GetComponent<Rigidbody>().useGravity =true; 
		
				// A NullReferenceException follows if no object named Player exists, since
				// transform is read from the Find result.
				player = GameObject.Find("Player").transform;
				tempspeed = localSpeed;
				
			if(!_me)		
				_me           = transform;
				 
			// The attack clip loops for as long as the enemy stays in range; idle plays once when
			// the player dies.
			model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop; 
			
			
			model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once; 
		
		bloodTexture	= (Texture)Resources.Load("damage",typeof(Texture));
	}
	
	/// <summary>
	/// The checks run in order each frame: global stop, pause, player death, then activation range.
	/// Only the last branch moves or attacks, and every frozen state uses FreezeAll so physics
	/// cannot push the body.
	/// </summary>
	public virtual void Update () {
		// Activates the next enemy once the shared counter reaches 2 or below; repeating
		// SetActive(true) on an active object changes nothing.
		if(PlayerFire.level1SE7health <=2)
			nextenemy.SetActive(true);

			if(SniperEnemyAI.enemiesStop)
			{
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				model.GetComponent<Animation>().Stop();
			}
			else if(PlayerFire.isPause)
			{
				model.GetComponent<Animation>().Stop();
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			}
			else
			{
				if(PlayerProperties.playerHealth<=0)
				{
					this.model.GetComponent<Animation>().Stop(attackAnim.name);
					this.model.GetComponent<Animation>().Play(idleAnim.name);
				}
				else if(Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistanceG1 && PlayerFire.chkwave1 == true)
				{
				  
					if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt")  || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") )
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
				
					// While a dying clip plays, the body is frozen and damageGO is hidden,
					// overriding the FreezeRotation set just above.
					if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")  || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") )
					{
						GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
						damageGO.SetActive(false);
					}
					
					if(Vector3.Distance(_me.position, player.position) > attackDist)
					{
						
							if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt")  && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") )
							{
							this.model.GetComponent<Animation>().Stop(attackAnim.name);
							localSpeed			= tempspeed;
							isZombieHitPlayer	= false;
								
								// Turns part of the way toward the player each frame. With
								// deltaTime 0.02 the factor is 0.18, so about 18% of the remaining
								// angle; pitch and roll are then zeroed to keep the model upright.
								model.rotation 	= Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
								model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
								
								// Forward step in world space: localSpeed 5 with deltaTime 0.02
								// moves the body 0.1 units along the model's facing.
								Vector3 position = model.TransformDirection(0, 0, localSpeed);
								GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x,GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + position * Time.deltaTime);
								
								
								
								model.GetComponent<Animation>().Play(runAnim.name);
								
								// ZombieRun is scheduled at most once per approach; Attack clears
								// isZombieRun so the next approach can schedule it again.
								if(!isZombieRun)
								{
									isZombieRun = true;
									Invoke("ZombieRun",0.5f);			
								}	
							}
							
							damageGO.SetActive(false);
					}
					else if(Vector3.Distance(_me.position, player.position) <= attackDist)
					{
							// Zero speed makes the MovePosition step in Attack move nothing, so
							// the enemy turns in place while attacking.
							localSpeed = 0;
							if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back")|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")  || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
							this.model.GetComponent<Animation>().Stop(attackAnim.name);
							Attack();
						
						GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
						
							// Each popup shows while its counter value holds and its flag is set.
							// Update lifts the text every frame until scoredisappear runs 0.5
							// seconds later: at 60 fps that is about 30 frames of 0.1 units,
							// roughly 3 units.
							if(PlayerFire.level1SE7health == 2 && checkforscore)
							{	
							enemyscore.text = "+100";
							enemyscore.transform.Translate(Vector3.up * 0.1f);
							Invoke("scoredisappear",0.5f);						
							}
							if(PlayerFire.level1SE7health == 1 && checkforscore2)
							{	
							enemyscore2.text = "+100";
							enemyscore2.transform.Translate(Vector3.up * 0.07f);
							Invoke("scoredisappear2",0.5f);						
							}
							// At zero the death sound plays once across all instances, gated by
							// the SoundOn preference and the static flag.
							if(PlayerFire.level1SE7health == 0)
							{										
								if ((PlayerPrefs.GetString("SoundOn") == "True") && playdeathSound)
									{
										Invoke("PlayEnemyDeathSound", 0);
									}
							damageGO.SetActive(false);
							if(checkforscore3)
							{
									// An RLscr value of 1 selects the larger +300 popup; any other
									// stored value, including the default 0 when the key is
									// absent, shows +100.
									if(PlayerPrefs.GetInt("RLscr") == 1)
									{	
										enemyscore3.text = "+300";
										enemyscore3.transform.Translate(Vector3.up * 0.07f);
										Invoke("scoredisappear3",0.5f);						
									}
									else
									{	
										enemyscore3.text = "+100";
										enemyscore3.transform.Translate(Vector3.up * 0.07f);
										Invoke("scoredisappear3",0.5f);						
									}
							}
							
							}
							
					}
					else 					
					{
						damageGO.SetActive(false);
						model.GetComponent<Animation>()[attackAnim.name].layer = -1;
						localSpeed		= tempspeed;
					}
				}
				else
				{
					// Outside the activation range, or before wave one, the enemy is held
					// motionless.
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				}
			}
	}
	
	/// <summary>
	/// Clearing the static flag makes later calls from any instance skip the sound until a Start
	/// resets it.
	/// </summary>
	public virtual void  PlayEnemyDeathSound() {
			audio.PlayOneShot(enemyDie,3);
			playdeathSound =false;
		}
	
	
	/// <summary>
	/// Update calls this every frame while the player is within attackDist. It returns at once
	/// while a dying or hit1 clip plays; otherwise it queues BulletFire 2.5 seconds ahead and Spark
	/// 0.5 seconds ahead, faces the player and checks line of sight.
	/// </summary>
	public virtual void Attack () {
	
			if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("hit1"))
			return;
		// Because Attack runs every frame, many BulletFire calls get queued; the nextFire check
		// inside BulletFire limits actual shots to one per fireRate.
		if(Time.time > stopMiniTankFireing && PlayerFire.level1SE7health >= 1)
		Invoke("BulletFire",2.5f);
	
		
		model.GetComponent<Animation>().Play(attackAnim.name);
		Invoke("Spark",0.5f);
		
		 GetComponent<Rigidbody>().useGravity =true; 
		
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;  // set the layer of this animation to be higher than the locomotion
		
			model.rotation 		= Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
			model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			
			Vector3 position = model.TransformDirection(0, 0, localSpeed);
			GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x,GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + position * Time.deltaTime);
			
			model.GetComponent<Animation>().Play(runAnim.name);
			
			isZombieRun = false;
		
		// The ray starts half a unit above the pivot and points at the player. If the first
		// collider hit is neither the player nor the camera, something blocks the line, so
		// damageGO is hidden.
		if(model.GetComponent<Animation>().IsPlaying(attackAnim.name))
		{
			Vector3 fwd = player.position - this.transform.position; 
			//If there is something in front of the object
			RaycastHit hit; 
			if (Physics.Raycast (transform.position+new Vector3(0,0.5f,0), fwd, out hit))			
			{ 
				Vector3 incomingVec = hit.point - transform.position;
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.DrawRay(hit.point, reflectVec, Color.green);
				if (hit.collider.tag !="Player" && hit.collider.tag !="MainCamera")
					damageGO.SetActive(false);
			}
		}
		
			// Throttles attack sounds: the flag stays set until ZombieHitPlayer runs 1.2 seconds
			// later, so at most one sound plays per 1.2 seconds.
			if(!isZombieHit)
			{
				isZombieHit = true;
				Invoke("ZombieHitPlayer",1.2f);			
			}
	}
	
	/// <summary>
	/// Clearing the flag stops Update from showing or lifting this popup again.
	/// </summary>
	public virtual void scoredisappear(){
		enemyscore.text = "";
		checkforscore=false;
	}	
	public virtual void scoredisappear2(){
		enemyscore2.text = "";
		checkforscore2=false;
	}
	
	public virtual void scoredisappear3(){
		enemyscore3.text = "";
		checkforscore3=false;
	}
	
	
	public virtual void ZombieHitPlayer() {
		// Random.Range with int arguments excludes the upper bound, so i is 0 or 1 with equal
		// chance.
		int i = Random.Range(0,2);
		if(i == 0)
		audio.PlayOneShot(zombieAttack1, 2);
		else
		audio.PlayOneShot(zombieAttack2, 2);
		isZombieHit = false;
		}
	
	
	public virtual void ZombieRun() {
	}
	
	public virtual void	PlayerHit() {
		audio.PlayOneShot(playerHit1, 2);
		}
	
	
	public virtual void ForDrawingBloodTexture(){
		isDrawBloodTexture = false;
	}
	
	/// <summary>
	/// Spawns the flame effect at flamePos and schedules its removal almost at once.
	/// </summary>
	public virtual void Spark(){
		GameObject clone = (GameObject)Instantiate(flame,flamePos.transform.position,flamePos.transform.rotation);
		Destroy(clone,0.0000070f);	
		}
	
	// One-shot sound
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		// Create an empty game object
		GameObject go = new GameObject("One shot audio");
		
		// Set the position
		go.transform.position = position;
		
		// Create the source
		AudioSource source = go.AddComponent( typeof(AudioSource) ) as AudioSource;
		
		// Set other options
		source.clip		= clip;
		source.volume	= volume;
		// The source stays at full volume out to 20 units before distance falloff starts.
		source.minDistance = 20;
		
		// Play
		source.Play();
		// The clip also plays through this object's own AudioSource at volume 2.
		audio.PlayOneShot(clip, 2);		
		// Destroy the created object after it's completed playing
		Destroy ( go, clip.length );
		
		// The returned source goes away with its temporary object after clip.length seconds.
		return source;
	}
	
		/// <summary>
		/// Fires at most one bullet per fireRate, and only while the shared health counter is at
		/// least 1. The velocity (-2.5, -4, 155) is given in the enemy's local axes and converted
		/// to world space, giving a fast forward shot angled slightly left and down.
		/// </summary>
		public virtual void BulletFire(){
	
		if(Time.time > nextFire && PlayerFire.level1SE7health >= 1)
	 	{
			isMachineFire = true;
			Transform instantiatedProjectile  = Instantiate (bullet, bulletPosition.position,bulletPosition.rotation)as Transform;
			instantiatedProjectile.GetComponent<Rigidbody>().velocity = transform.TransformDirection( new Vector3(-2.50f,-4, bulletSpeed +150));
			// Keeps the bullet from colliding with the enemy that fired it.
			Physics.IgnoreCollision( instantiatedProjectile.GetComponent<Collider>(), GetComponent<Collider>());
	
			// Each bullet is removed after 2.5 seconds whether or not it hits anything.
			Destroy(instantiatedProjectile.gameObject, 002.50f);
			
			nextFire = Time.time + fireRate;
			countBullets += 1;
			
			// After 15 shots the burst ends and stopMiniTankFireing becomes Time.time plus 3,
			// truncated. For example, 42.7 gives 45, so Attack queues no new fire for between 2
			// and 3 seconds.
			if(countBullets > 14)
			{
				countBullets =0;
				stopMiniTankFireing = (int)(3+Time.time);
				isMachineFire = false;
			}
		}
	}	
	
}
