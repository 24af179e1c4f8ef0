/*
 * Drives one enemy that stays frozen until the PlayerPrefs key "enemy4" becomes 1 and the player
 * is within the activation distance; after that it runs at the player and attacks once within
 * attackDist. Each frame, Update picks between chasing and attacking. Attack turns the model
 * toward the player, plays the looping attack clip and fires bullets in bursts through BulletFire,
 * while sounds, the flame effect and the score popups are timed with Invoke. Health and score
 * state is shared through PlayerPrefs keys that Start resets, so code elsewhere must change them
 * for the popups and death sound to appear.
 */
using UnityEngine;


[System.Serializable]
public class StaticEnemyAIgroup4 : MonoBehaviour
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
	/// Minimum gap in seconds between shots, so BulletFire fires at most ten bullets a second.
	/// </summary>
	private float fireRate = 0.1f;
	private float bulletSpeed = 5;
	/// <summary>
	/// Time in whole seconds before which Attack will not start BulletFire; set after each burst of
	/// fifteen shots.
	/// </summary>
	private int stopMiniTankFireing = 0;
	private int countBullets = 0;
	private bool isMachineFire = false;

	public PlayerRotation SPlayerRotation;

	public AudioClip  zombieFootStep;
	public AudioClip  zombieAttack1;
	public AudioClip  zombieAttack2;
	public AudioClip  playerHit1;
	public AudioClip  playerHit2;
	public AudioClip  enemyDie1;
	public AudioClip  enemyDie2;


	public GameObject enemyminihealthbar1;
	public GameObject enemyminihealthbar2;
	public GameObject enemyminihealthbar3;

	[System.NonSerialized]
public static int enemyActivationDistanceG1= 1001;
	public Transform player;
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	public Transform flamePos;
	/// <summary>
	/// Copy of the inspector speed taken in Start, used to restore localSpeed after attacking sets
	/// it to zero.
	/// </summary>
	private float tempspeed;
	public float localSpeed = 5;

	public float attackDist = 5;
	private float time = 0;
	private float alpha = 0;

	public TextMesh enemyscore;
	public TextMesh enemyscore2;
	public TextMesh enemyscore3;

	private bool isZombieHit = false;
	private bool isZombieRun = false;
	[System.NonSerialized]
	public static bool isZombieHitPlayer = false;
	public bool isDrawBloodTexture = false;

	/// <summary>
	/// Each of these three flags becomes false after its score popup has been cleared, so each
	/// "+100" popup shows only once.
	/// </summary>
	private bool checkforscore=true;
	private bool checkforscore2=true;
	private bool checkforscore3=true;
	public Texture bloodTexture;

	public bool playdeathSound= true;
	public GameObject flame;
	public PlayerProperties PlayerPropertiesVar;
	
	public virtual void  Start (){
		// Resets the shared keys each time the scene starts: health bar at 3, enemy inactive, no
		// damage signal and health bar hidden.
		PlayerPrefs.SetInt ("staticenemyminihealthbar4",3);
		PlayerPrefs.SetInt ("enemy4",0);
		PlayerPrefs.SetInt ("healthless",0);
		PlayerPrefs.SetInt ("hb4active",0);
		gameObject.rigidbody.useGravity  = true;

		player=GameObject.Find("Player").transform;
		// Must run before Update changes localSpeed, since this is the only place the original
		// speed is saved.
		tempspeed=localSpeed;
		if (!_me) _me = transform;

		// Attack plays this clip every frame while in range, so it loops. The idle clip is set to
		// play once.
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
	}

	public virtual void Update (){
		// A global stop or pause freezes the body and stops all animation before any other logic
		// runs.
		if (SniperEnemyAI.enemiesStop) {
			rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
			model.animation.Stop();
			return ;
		} else if (PlayerFire.isPause) {
			model.animation.Stop();
			rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
			return ;
		}

		if ((model.transform.animation.IsPlaying("hit1")) ||
		    (model.transform.animation.IsPlaying("fallBack")) ||
		    (model.transform.animation.IsPlaying("fallToFace")))
			if (PlayerFire.isPause) {
				model.animation.Stop();
				rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
				return ;
			}


		// The enemy stays frozen while it is out of range or while something else has not set
		// "enemy4" to 1.
		if (Vector3.Distance (playerForDist.position, enemyForDist.position) > enemyActivationDistanceG1 || 
			PlayerPrefs.GetInt ("enemy4")!=1) {
			rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
			return ;
		}

		rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		if (!model.animation.IsPlaying("Daying_on_belt") || 
		    !model.animation.IsPlaying("Daying_on_back") ||
		    !model.animation.IsPlaying("MG_Die_on_back") || 
		    !model.animation.IsPlaying("MG_Die_on_back"))
			rigidbody.constraints =  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

		// While a death clip plays, the body is fully frozen and the damage object is hidden.
		if (model.animation.IsPlaying("Daying_on_belt") || 
		    model.animation.IsPlaying("Daying_on_back") ||
		    model.animation.IsPlaying("MG_Die_on_back") || 
		    model.animation.IsPlaying("MG_Die_on_back")) {
			rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
			damageGO.SetActive(false);
		}


		if (Vector3.Distance (_me.position, player.position) > attackDist) {
			gameObject.rigidbody.useGravity  = true;
			if (!model.animation.IsPlaying("Daying_on_belt") && 
			    !model.animation.IsPlaying("Daying_on_back") &&
			    !model.animation.IsPlaying("MG_Die_on_back") && 
			    !model.animation.IsPlaying("MG_Die_on_back")) {
				model.animation.Stop(attackAnim.name);
				localSpeed= tempspeed;
				isZombieHitPlayer = false;
				// Turns smoothly toward the player at a rate of 9 × deltaTime per frame. The next
				// line removes pitch and roll so that only yaw remains.
				model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
				model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
				Vector3 locMove = model.TransformDirection(0,0,localSpeed);
				// MovePosition with localSpeed units per second along the model's facing. For
				// example, at speed 5 and 60 fps the body moves about 0.083 units per frame.
				rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+locMove*Time.deltaTime);
				model.animation.Play(runAnim.name);
				// Guards the delayed ZombieRun call so only one is pending at a time. Attack
				// clears the flag, which allows another call on the next approach.
				if(isZombieRun==false){
					isZombieRun=true;
					Invoke("ZombieRun",0.5f);
				}
			}
		} else if (Vector3.Distance (_me.position, player.position) <= attackDist) {
			// Zeroed before Attack, so the forward move that Attack makes adds no distance and
			// only the turn takes effect.
			localSpeed= 0;
			if (model.animation.IsPlaying("Daying_on_belt") || 
				model.animation.IsPlaying("Daying_on_back") ||
				model.animation.IsPlaying("MG_Die_on_back") || 
				model.animation.IsPlaying("MG_Die_on_back")) 
				model.animation.Stop(attackAnim.name);
			
			Attack ();
			PlayerPrefs.SetInt ("hb4active",1);
			rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
			
			
			// Reads the health bar count written elsewhere. At 2, 1 and 0 a different popup text
			// shows "+100", rises 0.1 units each frame and is cleared 1.5 s later.
			if(PlayerPrefs.GetInt("staticenemyminihealthbar4")==2 && checkforscore==true){
				enemyscore.text="+100";
				enemyscore.transform.Translate(Vector3.up*0.1f);
				Invoke("scoredisappear",1.5f);
				
			}
			
			if(PlayerPrefs.GetInt("staticenemyminihealthbar4")==1 && checkforscore2==true){
				enemyscore2.text="+100";
				enemyscore2.transform.Translate(Vector3.up*0.1f);
				Invoke("scoredisappear2",1.5f);
			}
			
			// Zero health hides the damage object, shows the last popup, clears "healthless" and
			// plays the death sound once.
			if(PlayerPrefs.GetInt("staticenemyminihealthbar4")==0){
				damageGO.SetActive(false);
				if(checkforscore3==true){
					enemyscore3.text="+100";
					enemyscore3.transform.Translate(Vector3.up*0.1f);
					Invoke("scoredisappear3",1.5f);
					PlayerPrefs.SetInt("healthless",0);
					if(playdeathSound) Invoke("PlayEnemyDeathSound",0);}
			}
			

			
		} else {
			model.animation[attackAnim.name].layer  = -1;
			localSpeed= tempspeed;
		}
	}
	
	public virtual void  PlayEnemyDeathSound (){
		if(PlayerPrefs.GetString("SoundOn")=="True")
			audio.PlayOneShot(enemyDie1, 3);
		// Cleared whether or not sound is on, so the death sound is never retried.
		playdeathSound=false;
	}
		public virtual void  scoredisappear (){
			enemyscore.text=string.Empty;
			checkforscore=false;
		}
		
		public virtual void  scoredisappear2 (){
			enemyscore2.text=string.Empty;
			checkforscore2=false;
		}
		
		public virtual void  scoredisappear3 (){
			enemyscore3.text=string.Empty;
			checkforscore3=false;
		}
		
	
	

	
	
	public virtual void  Attack (){
		// Set before the early return, so "healthless" is 1 even while a death or hit clip is
		// playing.
		PlayerPrefs.SetInt("healthless",1);
		if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("hit1"))  return ;
		// Starts a shot only after the burst cooldown has passed. BulletFire applies its own
		// per-shot rate limit.
		if(Time.time > stopMiniTankFireing) Invoke("BulletFire", 0);

		
		model.animation.Play(attackAnim.name);
		// Spark reschedules itself, so this check keeps only one chain of flame effects running.
		if(!IsInvoking("Spark")) Invoke("Spark",0.5f);
		gameObject.rigidbody.useGravity  = true;
		
		// Layer 1 lets the attack clip override the run clip played below on the default layer.
		model.animation[attackAnim.name].layer  = 1;
		
		
		//for zombie Turing
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		Vector3 locMove = model.TransformDirection(0,0,localSpeed);
		rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+locMove*Time.deltaTime);
		model.animation.Play(runAnim.name);
		isZombieRun = false;
		
		
		// Editor-only visual: a red line from the enemy to the first hit toward the player, and a
		// green ray for the reflected direction.
		if(model.animation.IsPlaying(  attackAnim.name)){
			Vector3 dir = player.position - transform.position;
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast (transform.position + new Vector3 (0, 0.5f, 0), dir, out hit)) {
				Vector3 incomVec = hit.point - transform.position;
				Vector3 mirrorVec = Vector3.Reflect (incomVec, hit.normal);
				Debug.DrawLine (transform.position, hit.point, Color.red);
				Debug.DrawRay (hit.point, mirrorVec, Color.green);
			}
		}
		
		// Limits the attack sound to at most one every second while the enemy stays in range.
		if(isZombieHit==false){
			isZombieHit=true;
			Invoke("ZombieHitPlayer",1);
		}
		
	}
	
	public virtual void  ZombieHitPlayer (){
		
		
		if(PlayerPrefs.GetString("SoundOn")=="True")
			audio.PlayOneShot(zombieAttack1, 2);
		// Clearing this allows Attack to schedule the next attack sound.
		isZombieHit=false;
		
		
	}
	
	public virtual void  ZombieRun (){
	}
	
	public virtual void  PlayerHit (){
		audio.PlayOneShot(playerHit1, 2);
	}
	
	public virtual void  ForDrawingBloodTexture (){
		isDrawBloodTexture=false;
	}
	
	
	public virtual void  Spark (){
		GameObject fire = (GameObject) Instantiate(flame,flamePos.transform.position,flamePos.transform.rotation);
		// The flame copy is destroyed almost at once, so it lasts about one frame.
		Destroy(fire,0.000007f);
		
		// Repeats every 25 s for as long as the object exists.
		Invoke("Spark",25);
		
	}
	
	
	
	public virtual AudioSource  PlayAudioClip ( AudioClip clip ,   Vector3  position ,   float  volume  ){
		GameObject go = new GameObject ("One shot audio"); // Create the GameObject.
		go.transform.position  = position;
		var source = (AudioSource) go.AddComponent (typeof(AudioSource)); // Add the AudioSource.
		source.clip  = clip; // Set the clip.
		source.volume  = volume; // Set the volume.
		source.minDistance  = 20;
		source.Play (); // Play the sound.
		// Also plays the clip through this object's own AudioSource at a volume scale of 2, so the
		// sound is heard twice.
		audio.PlayOneShot(clip, 2);
		Destroy (go, clip.length); // Delete the GameObject when finished playing.
		return source; // Return the AudioSource incase we want to do more with it.
	}
	
	
	public virtual void  BulletFire (){
		
		
		// Rate limit: nextFire moves forward by fireRate after each shot.
		if(Time.time > nextFire ){
			isMachineFire = true;
			Transform shellclone = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
			// The velocity is given in the root transform's local space, (1, -30, 1005), and is
			// turned into world space, mostly forward with a slight drop.
			shellclone.rigidbody.velocity=transform.TransformDirection(new Vector3(1,-30, bulletSpeed+1000));
			// Stops the bullet from hitting the enemy that fired it.
			Physics.IgnoreCollision(shellclone.collider,collider);
			Destroy(shellclone.gameObject, 2.5f);
			
			nextFire = Time.time + fireRate;
			countBullets ++;
			// After the fifteenth shot, the count resets and a cooldown starts. For example, at
			// Time.time 12.7 the cast gives 15, so firing resumes after about 2.3 s.
			if(countBullets > 14){
				countBullets =0;
				stopMiniTankFireing= (int)(3 + Time.time);
				isMachineFire = false;
			}
			
		}
	}
	
	public virtual void  Main (){
	}
	
	
	
}
