/*
 * An enemy that, once the PlayerPrefs key "enemy4" reads 1 and the player is inside the activation
 * distance, turns toward the player and runs at them each frame, then stops and attacks within
 * attackDist. Update drives everything: global stop and pause flags freeze it, and distance
 * chooses between chasing and Attack. PlayerPrefs keys act as shared state: Start resets them, the
 * attack branch reads health-bar values to show three staged "+100" texts and a death sound, and
 * this class never sets "enemy4" to 1 itself. Flags such as isZombieHit, isZombieRun and
 * checkforscore keep the Invoke-scheduled actions from stacking up.
 */
using UnityEngine;
[System.Serializable]
public class StaticEnemyAIgroup5 : MonoBehaviour {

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
/// <summary>
/// Earliest time BulletFire may spawn the next bullet; with fireRate 0.1 that is at most ten
/// bullets a second.
/// </summary>
private float nextFire;
private float fireRate = 0.1f;
private float bulletSpeed = 5.0f;
/// <summary>
/// Whole-second time after which Attack may start firing again; a burst ending at Time.time 12.7
/// sets it to 15.
/// </summary>
private int stopMiniTankFireing;
/// <summary>
/// Bullets fired in the current burst; it resets after the fifteenth.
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
[System.NonSerialized]
public static int enemyActivationDistanceG1 = 1001;
public Transform player;
public Transform model;
private Transform _me;
public Transform enemyForDist;
public Transform playerForDist;
public Transform checkHitByEnemy;
public Transform flamePos;
private float tempspeed;
public float localSpeed = 5.0f;
public float attackDist = 5;
private float time;
private float alpha;
public TextMesh enemyscore;
public TextMesh enemyscore2;
public TextMesh enemyscore3;
private bool isZombieHit;
private bool isZombieRun;
[System.NonSerialized]
public static bool isZombieHitPlayer;
public bool isDrawBloodTexture;
/// <summary>
/// Each score text shows only until its scoredisappear method runs; after that the flag stays false
/// and that text is never shown again.
/// </summary>
private bool checkforscore = true;
private bool checkforscore2 = true;
private bool checkforscore3 = true;
public Texture bloodTexture;
public bool playdeathSound = true;
public GameObject flame;
public PlayerProperties PlayerPropertiesVar;
public void Start () {
	// Both health bars start at 3, and "enemy4", "healthless" and "hb5active" start at 0.
	PlayerPrefs.SetInt("staticenemyminihealthbar5",3);
	PlayerPrefs.SetInt("staticenemyminihealthbar6",3);
	PlayerPrefs.SetInt("enemy4",0);
	PlayerPrefs.SetInt("healthless",0);
	PlayerPrefs.SetInt("hb5active",0);
	gameObject.rigidbody.useGravity = true;
	player = GameObject.Find("Player").transform;
	// Keeps the configured speed, so chasing can restore it after the attack branch sets
	// localSpeed to 0.
	tempspeed = localSpeed;		
	if (!_me) _me = transform;
		
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
		model.animation[idleAnim.name].wrapMode = WrapMode.Loop;
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
}
public void Update () {
	
	// Either a global stop or a pause freezes the body, halts animation and skips all further
	// logic for the frame.
	if(SniperEnemyAI.enemiesStop)
	{
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		model.animation.Stop();
		return;
	}
	if(PlayerFire.isPause)
	{
		model.animation.Stop();
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		return;
	}
	
	if(model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace") )
			if(PlayerFire.isPause)
			{
				model.animation.Stop();
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				return;
			}
	// Activation measures between playerForDist and enemyForDist, while chase and attack measure
	// between _me and player.
	if(Vector3.Distance(playerForDist.position,enemyForDist.position) <= enemyActivationDistanceG1 && PlayerPrefs.GetInt("enemy4")==1)
	{
	rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
	
	if(!(model.animation.IsPlaying("Daying_on_belt")) || !(model.animation.IsPlaying("Daying_on_back")) || !(model.animation.IsPlaying("MG_Die_on_back")) || !(model.animation.IsPlaying("MG_Die_on_back")))
	rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
	
	// This runs after the constraint line above, so while a death clip plays the body ends up
	// fully frozen and damageGO is disabled.
	if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
	{
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		damageGO.SetActive(false);
	}
	
	if( Vector3.Distance( _me.position, player.position )>attackDist )
	{
		
		gameObject.rigidbody.useGravity = true;
		if(!(model.animation.IsPlaying("Daying_on_belt")) && !(model.animation.IsPlaying("Daying_on_back")) && !(model.animation.IsPlaying("MG_Die_on_back")) && !(model.animation.IsPlaying("MG_Die_on_back")))
		{
		model.animation.Stop(attackAnim.name);
		localSpeed = tempspeed;
		isZombieHitPlayer = false;
		// The turn rate is 9 × deltaTime, about 0.15 of the remaining angle per frame at 60 fps;
		// pitch and roll are then zeroed so the model stays upright.
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime*9);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y,0);
		// Moves along the model's forward axis; a localSpeed of 5 with a deltaTime of 0.02 moves
		// 0.1 units.
		Vector3 velocity = model.TransformDirection(0, 0, localSpeed);	
		rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + velocity * Time.deltaTime);
		model.animation.Play(runAnim.name);
		// isZombieRun stops ZombieRun from being scheduled every frame; Attack clears it.
		if(!isZombieRun) 
		{
			isZombieRun = true;
			Invoke("ZombieRun",0.5f);
		}
					
		}
	}
	// attack 
	else if(Vector3.Distance( _me.position, player.position )<=attackDist)
	{
		// Zero speed makes the MovePosition call inside Attack a no-op, so the enemy attacks in
		// place.
		localSpeed = 0;
		if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
		model.animation.Stop(attackAnim.name);
		Attack();
		
		PlayerPrefs.SetInt("hb5active",1);
		
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		
		if(PlayerPrefs.GetInt("staticenemyminihealthbar5") != 3   &&   PlayerPrefs.GetInt("staticenemyminihealthbar6") == 3) 
		{
		}
		// While the flag holds, each frame schedules another scoredisappear call and raises the
		// text 0.1 units, so it climbs until the first call fires 1.5 s later.
		if(PlayerPrefs.GetInt("staticenemyminihealthbar5") == 2  ||  PlayerPrefs.GetInt("staticenemyminihealthbar6") == 2) 
		{
			if(checkforscore)
			{
				enemyscore.text = "+100";
				enemyscore.transform.Translate(Vector3.up*0.1f);
				Invoke("scoredisappear",1.5f);
			}
			
		}
		if(PlayerPrefs.GetInt("staticenemyminihealthbar5") == 1  ||   PlayerPrefs.GetInt("staticenemyminihealthbar6") == 1) 
		{
			
			if(checkforscore2)
			{
				enemyscore2.text = "+100";
				enemyscore2.transform.Translate(Vector3.up*0.1f);
				Invoke("scoredisappear2",1.5f);
			}
		}
		// Health zero disables damageGO, and playdeathSound ensures the death sound is scheduled
		// only once.
		if(PlayerPrefs.GetInt("staticenemyminihealthbar5") == 0  ||    PlayerPrefs.GetInt("staticenemyminihealthbar6") == 0) 
		{
			damageGO.SetActive(false);
			if(checkforscore3)
			{
				enemyscore3.text = "+100";
				enemyscore3.transform.Translate(Vector3.up*0.1f);
				Invoke("scoredisappear3",1.5f);
				PlayerPrefs.SetInt("healthless",0);
				if(playdeathSound)	Invoke("PlayEnemyDeathSound",0);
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
   if( !SPlayerRotation.isPause && Vector3.Distance(playerForDist.position, transform.position) < attackDist && PlayerProperties.playerHealth>0)
		{
		}
}
public void PlayEnemyDeathSound()
{
	// The sound plays only when "SoundOn" is the string "True", but the flag is cleared either
	// way, so later frames do not schedule it again.
	if(PlayerPrefs.GetString("SoundOn")=="True")
	audio.PlayOneShot(enemyDie1,3.0f);
	playdeathSound = false;
}
public void scoredisappear()
{
	enemyscore.text = "";
	checkforscore = false;
}
public void scoredisappear2()
{
	enemyscore2.text ="";
	checkforscore2 = false;
}
public void scoredisappear3()
{
	enemyscore3.text = "";
	checkforscore3 = false;
}
public void Attack()
{
	// Sets "healthless" to 1 before the early return, so it is raised even during a death or hit
	// clip.
	PlayerPrefs.SetInt("healthless",1);
		
		if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back")  ||  model.animation.IsPlaying("hit1"))
		return;
		// BulletFire is invoked every frame past the cooldown; nextFire inside it does the
		// per-bullet gating.
		if( Time.time > stopMiniTankFireing )
		Invoke("BulletFire",0);
		
		model.animation.Play (attackAnim.name);
		
		if(!IsInvoking("Spark")) Invoke("Spark",0.5f);
		
		gameObject.rigidbody.useGravity = true;
		// On layer 1 the attack clip keeps playing when runAnim is started below, because Play by
		// default stops only clips in the same layer.
		model.animation[attackAnim.name].layer = 1;		
		if(model.animation.IsPlaying("hit1"))
       	{
		}
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime*9);
		Vector3 velocity = model.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + velocity * Time.deltaTime);
		model.animation.Play(runAnim.name);
		isZombieRun = false;
		if(model.animation.IsPlaying(attackAnim.name))
		{
			Vector3 fwd = player.position-transform.position;  
			RaycastHit hit; 
			// The ray starts half a unit above the enemy and only draws editor debug lines for the
			// hit and its reflection.
			if (Physics.Raycast(transform.position + new Vector3(0,0.5f,0), fwd, out hit))
			{ 
				
				Vector3 incomingVec = hit.point - transform.position; 
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal); 
				
				Debug.DrawLine (transform.position, hit.point, Color.red); 
				Debug.DrawRay(hit.point, reflectVec, Color.green);
			} 
		}
		
		// Limits the attack sound to one per second, because ZombieHitPlayer clears the flag when
		// it plays.
		if(!isZombieHit)
		{
			isZombieHit = true;
			Invoke("ZombieHitPlayer",1);
		}
}
public void ZombieHitPlayer()
{
	if(PlayerPrefs.GetString("SoundOn")=="True")
	audio.PlayOneShot(zombieAttack1, 2.0f);
	isZombieHit = false;
}
public void ZombieRun()
{ 
}
public void PlayerHit()
{
	audio.PlayOneShot(playerHit1, 2.0f);
}
public void ForDrawingBloodTexture()
{
	isDrawBloodTexture = false;
}

public void Spark()
{
		// The flame clone is destroyed almost at once, and Spark then reschedules itself every 25
		// s, so once started it keeps repeating even after the attack ends.
		GameObject clone = (GameObject)Instantiate( flame, flamePos.transform.position, flamePos.transform.rotation );
		Destroy( clone, 0.000007f );
		Invoke("Spark",25);
}

public AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) { 
    // The temporary object carries its own AudioSource and is destroyed after the clip's length;
    // the clip is also played on this object's own source.
    GameObject go = new GameObject("One shot audio");
    go.transform.position = position;
    AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
    source.clip = clip;
    source.volume = volume;
    source.minDistance = 20;
    source.Play();
       audio.PlayOneShot(clip, 2.0f);
    Destroy (go, clip.length);
    return source;
}

// for minitank.
public void BulletFire() 
{
	// The local velocity (-4, -30, bulletSpeed + 1000), which is (-4, -30, 1005), is converted to
	// world space, so bullets fly mostly forward and slightly down and left.
	if(Time.time > nextFire)
	{
		isMachineFire = true;
		Transform instantiatedProjectile = Instantiate( this.bullet, bulletPosition.position, bulletPosition.rotation ) as Transform;

		instantiatedProjectile.rigidbody.velocity = transform.TransformDirection( new Vector3( -4,-30, bulletSpeed+1000 ) );
		
			

		// Ignoring collision with the shooter's own collider keeps the bullet from hitting the
		// enemy that spawns it.
		Physics.IgnoreCollision( instantiatedProjectile.collider, collider );
   	
   		Destroy( instantiatedProjectile.gameObject, 2.5f );  
		nextFire = Time.time + fireRate;
		countBullets = countBullets + 1;
		// After fifteen bullets the burst ends, and Attack waits roughly three seconds before
		// firing again.
		if(countBullets>14)
		{
			countBullets = 0;
			stopMiniTankFireing = (int)(3 + Time.time);
			isMachineFire = false;
		}
	}
}
}
