/*
 * Drives a simpler enemy soldier with no wave, global-stop or score logic. When the game is not
 * paused and the player lives, it wakes once the player is within the shared
 * enemyActivationDistance, chases along the ground until within attackDist, then stops and
 * attacks. Attack requests BulletFire every frame, and BulletFire spaces shots by fireRate and
 * pauses after each burst of fifteen. Attack sounds are throttled through isZombieHit and
 * ZombieHitPlayer.
 */
using UnityEngine;
[System.Serializable]
			
public class SandbagEnemyAI : MonoBehaviour {
	
	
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
	
	public Transform bullet;
	public Transform bulletPosition;
	public AudioClip enemyAudio;
	private float nextFire;
	/// <summary>
	/// With 0.2 seconds between shots, a 15-shot burst takes about 14 × 0.2 = 2.8 seconds before
	/// the pause.
	/// </summary>
	private float fireRate = 0.2f;
	/// <summary>
	/// Combined with the constant in BulletFire, this gives a forward bullet speed of 110.
	/// </summary>
	private float bulletSpeed = 10.0f;
	
	/// <summary>
	/// Whole-second Time.time until which Attack requests no fire; BulletFire sets it after each
	/// burst.
	/// </summary>
	private int stopMiniTankFireing;
	private int countBullets;
	private bool isMachineFire;
 public  PlayerRotation SPlayerRotation;
	
		public AudioClip zombieFootStep;
		public AudioClip zombieAttack1;
		public AudioClip zombieAttack2;
        public AudioClip playerHit1;
		public AudioClip playerHit2;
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
    /// Starting speed saved in Start, so chasing can restore localSpeed after attacking sets it to
    /// zero.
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
	
	[System.NonSerialized]
	public static	bool isZombieHitPlayer;
	
    public  bool isDrawBloodTexture;
	public  Texture bloodTexture;
	
	public GameObject flame;
	
	public PlayerProperties PlayerPropertiesVar;
	
	private float damage = 0.5f;
	/// <summary>
	/// Static wake-up range of 50 units, shared by every instance.
	/// </summary>
	[System.NonSerialized]
    public static int enemyActivationDistance = 50;

    /// <summary>
    /// Caches the Player transform and the starting speed; the walk and attack clips loop, and idle
    /// plays once.
    /// </summary>
    public virtual void Start () {
				player = GameObject.Find("Player").transform;
				tempspeed = localSpeed;	
				
			if(!_me)		
				_me           = transform;
				 
			model.GetComponent<Animation>()[walkAnim.name].wrapMode = WrapMode.Loop;						
			model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop; 
			model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;	

		bloodTexture	= (Texture)Resources.Load("damage",typeof(Texture));
	}
	
	/// <summary>
	/// Pause freezes everything. Otherwise a dead player leaves the enemy idle, and within range it
	/// chases or attacks depending on its distance compared with attackDist.
	/// </summary>
	public virtual void Update () {
		
			if(PlayerFire.isPause)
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
			else if(Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance)
			{

				if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt")  || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") )
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			
				// A playing dying clip overrides the FreezeRotation set above with FreezeAll.
				if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")  || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") )
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				
				if(Vector3.Distance(_me.position, player.position) > attackDist)
				{
					
						if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt")  && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") )
						{
						this.model.GetComponent<Animation>().Stop(attackAnim.name);
						// The local height is reset to 0 before each chase step, keeping the enemy
						// level with its parent's origin.
						Vector3 tempPos = transform.GetComponent<Rigidbody>().transform.localPosition;
						tempPos.y = 0;
						transform.GetComponent<Rigidbody>().transform.localPosition = tempPos;
						localSpeed			= tempspeed;
						isZombieHitPlayer	= false;
							
							// Turns about 18% of the remaining angle per frame at deltaTime 0.02,
							// keeping only yaw.
							model.rotation 	= Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
							model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
							
							// localSpeed 5 with deltaTime 0.02 gives a 0.1-unit step along the
							// model's facing.
							Vector3 position = model.TransformDirection(0, 0, localSpeed);
							GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x,GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + position * Time.deltaTime);
							
							if(!isZombieRun)
							{
								isZombieRun = true;
								Invoke("ZombieRun",0.5f);			
							}	
						}
					
				}
				else if(Vector3.Distance(_me.position, player.position) <= attackDist)
				{
						// With zero speed, the movement step in Attack only turns the enemy in
						// place.
						localSpeed = 0;
						if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back")|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")  || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back"))
						this.model.GetComponent<Animation>().Stop(attackAnim.name);
						Attack();
					
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
						
				}
				else 
				{
					model.GetComponent<Animation>()[attackAnim.name].layer = -1;
					localSpeed		= tempspeed;
				}
			}
			else
			{
				// Out of range, the body is frozen in place.
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			}
			}
	}
	
	
	
	
	/// <summary>
	/// BulletFire is requested before the dying and hit1 check, so that check does not stop it; the
	/// check only blocks the attack animation, turning and sound.
	/// </summary>
	public virtual void Attack () {
			
		// Invoke with delay 0 schedules BulletFire instead of calling it here; its nextFire check
		// limits shots to one per 0.2 seconds.
		if(Time.time > stopMiniTankFireing)
		Invoke("BulletFire",0);
			
			if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("hit1"))
			return;
		model.GetComponent<Animation>().Play(attackAnim.name);
		
		
		
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;  // set the layer of this animation to be higher than the locomotion
		
			model.rotation 		= Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
			model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			
			Vector3 position = model.TransformDirection(0, 0, localSpeed);
			GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x,GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + position * Time.deltaTime);
			

			
			isZombieRun = false;
		
			// The flag stays set for 1 second until ZombieHitPlayer clears it, limiting attack
			// sounds to one per second.
			if(!isZombieHit)
			{
				isZombieHit = true;
				Invoke("ZombieHitPlayer",1f);			
			}
	}
	
	public virtual void ZombieHitPlayer() {
		// i is 0 or 1, choosing between the two attack clips with equal chance.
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
	/// Once called, it spawns a flame at flamePos, logs, and reschedules itself every 25 seconds;
	/// nothing in this class makes the first call.
	/// </summary>
	public virtual void Spark(){
		GameObject clone = (GameObject)Instantiate(flame,flamePos.transform.position,flamePos.transform.rotation);
		Destroy(clone,0.00000007f);	
		print("Spark");
		Invoke("Spark",25f);
		}
	
	/// <summary>
	/// The velocity (-4, 0, 110) in local axes is converted to world space, giving a fast forward
	/// shot angled slightly left. The bullet ignores this enemy's collider and is destroyed after
	/// 2.5 seconds.
	/// </summary>
	public virtual void BulletFire(){
	
		if(Time.time > nextFire)
	 	{
			isMachineFire = true;
			Transform instantiatedProjectile  = Instantiate (bullet, bulletPosition.position,bulletPosition.rotation)as Transform;
			instantiatedProjectile.GetComponent<Rigidbody>().velocity = transform.TransformDirection( new Vector3(-4, 0, bulletSpeed +100));
			Physics.IgnoreCollision( instantiatedProjectile.GetComponent<Collider>(), GetComponent<Collider>());
	
			Destroy(instantiatedProjectile.gameObject, 002.50f);
			
			nextFire = Time.time + fireRate;
			countBullets += 1;
			
			// After 15 shots, fire pauses until Time.time plus 3, truncated; for example, 10.4
			// gives 13, a pause of 2.6 seconds.
			if(countBullets > 14)
			{
				countBullets =0;
				stopMiniTankFireing = (int)(3+Time.time);
				isMachineFire = false;
			}
		}
	}	
	
}
