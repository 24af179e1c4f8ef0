/*
 * Drives one melee enemy that chases the player and attacks at close range, moving a Rigidbody and
 * playing legacy Animation clips on a child model. Each Update first reads shared static flags
 * from PlayerFire, SniperEnemyAI and PlayerProperties to freeze, idle or skip the enemy, then
 * either runs toward the player or calls Attack once inside attackDist. Delayed work is scheduled
 * with Invoke, and the callbacks reset the bool flags that gate rescheduling. Score popups are
 * driven by the shared PlayerFire.level1SE2health value, and each one is cleared by a matching
 * scoredisappear method that also lowers its flag.
 */
using UnityEngine;

[System.Serializable]
public class SEAIgroup4 : MonoBehaviour {
	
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
	/// <summary>
	/// Earliest Time.time at which BulletFire may spawn another bullet; each shot moves it fireRate
	/// seconds ahead.
	/// </summary>
	private float nextFire;
	private float fireRate = 1.5f;
	private float bulletSpeed = 5.0f;
	[System.NonSerialized]
	public static  int enemyActivationDistanceG1 = 300;
	/// <summary>
	/// A Time.time cut to an int: BulletFire sets it 3 seconds past the 15th shot, and Attack plays
	/// the attack clip only after it, e.g. a 15th shot at 10.8 gives (int)13.8 = 13.
	/// </summary>
	private int stopMiniTankFireing;
	private int countBullets;
	private bool isMachineFire = false;
	public PlayerRotation SPlayerRotation;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip enemyDie;
	[System.NonSerialized]
	static private  bool playdeathSound = true;

	public Transform player;
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	public  Transform flamePos;
	/// <summary>
	/// Keeps the inspector speed from Start so localSpeed can be restored after attack range sets
	/// it to 0.
	/// </summary>
	private float tempspeed;
	public float localSpeed =5.0f;
	public float attackDist=5;
	private float time;
	private float alpha;
	/// <summary>
	/// True while a ZombieHitPlayer call is pending, so Attack keeps at most one scheduled at a
	/// time.
	/// </summary>
	private bool isZombieHit;
	/// <summary>
	/// Set when ZombieRun is scheduled and cleared by Attack, not by ZombieRun.
	/// </summary>
	private bool isZombieRun;
	[System.NonSerialized]
	public static bool isZombieHitPlayer = false;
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
	/// Each flag lets its score popup be shown and drift; the matching scoredisappear method sets
	/// it false.
	/// </summary>
	private bool checkforscore =true;
	private bool checkforscore2 =true;
	private bool checkforscore3 =true;

	// Use this for initialization
	public virtual void  Start (){

		playdeathSound = true;	
		gameObject.rigidbody.useGravity = true;	
		// GameObject.Find returns null when no object is named "Player", and reading .transform
		// would then throw.
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me)
			_me = transform;
		// The model must hold clips named after these assets, or the indexer gives null and
		// setting wrapMode throws.
		model.animation[attackAnim.name].wrapMode= WrapMode.Loop; 
		model.animation[idleAnim.name].wrapMode= WrapMode.Once; 

	}

	// Update is called once per frame
	public virtual void  Update (){

		// Checked every frame, so the next enemy stays active once the shared health reaches 1 or
		// less.
		if (PlayerFire.level1SE2health<=1) 	
			nextenemy.SetActive (true);

		// A global stop or pause freezes X/Z rotation and vertical position, stops all clips and
		// skips the rest of the frame.
		if(SniperEnemyAI.enemiesStop){	
			rigidbody.constraints =RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionY;
			model.animation.Stop();
			return;
		}
		else if(PlayerFire.isPause==true){		
			model.animation.Stop();
			rigidbody.constraints =RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionY;
			
			return;
		}
			
		if(model.transform.animation.IsPlaying("hit1") || 
		   model.transform.animation.IsPlaying("fallBack") ||
		   model.transform.animation.IsPlaying("fallToFace")){
			if(PlayerFire.isPause==true){
				model.animation.Stop();
				rigidbody.constraints =RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionY;
				
				return;
			}
		}	
		
		// When the player is dead the enemy drops its attack clip and idles in place.
		if (PlayerProperties.playerHealth <= 0) {

				model.animation.Stop(attackAnim.name);
				model.animation.Play(idleAnim.name);
		
			return;
		}			
		
     	// Both the activation distance and the wave flag are needed; otherwise only the else
     	// branch at the end runs.
     	if(Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistanceG1 && PlayerFire.chkwave1==true){				
			if ( !model.animation.IsPlaying("Daying_on_belt") ||
			    !model.animation.IsPlaying("Daying_on_back") ||
			    !model.animation.IsPlaying("MG_Die_on_back") ||
			    !model.animation.IsPlaying("MG_Die_on_back") )  {
					rigidbody.constraints =RigidbodyConstraints.FreezeRotationX|
								 RigidbodyConstraints.FreezeRotationZ;			
			}
			
			// While a death clip plays, vertical position is frozen and the damage object is
			// switched off.
			if (model.animation.IsPlaying("Daying_on_belt") ||
			    model.animation.IsPlaying("Daying_on_back") ||
			   model.animation.IsPlaying("MG_Die_on_back") ||
			   model.animation.IsPlaying("MG_Die_on_back") ) {

					rigidbody.constraints =RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionY;	
					damageGO.SetActive (false);
			}
			//------------------------------------------------------If enemy move to player start----------------------------------
			if (Vector3.Distance(_me.position, player.position) > attackDist){
				if (!model.animation.IsPlaying("Daying_on_belt") &&
				    !model.animation.IsPlaying("Daying_on_back") &&
				    !model.animation.IsPlaying("MG_Die_on_back") &&
				    !model.animation.IsPlaying("MG_Die_on_back")) {
					model.animation.Stop(attackAnim.name);
					localSpeed = tempspeed;
					isZombieHitPlayer = false;						
					// Slerp by deltaTime * 9 turns a share of the remaining angle each frame,
					// about 15% at 60 fps; the next line zeroes pitch and roll to keep the model
					// upright.
					model.rotation=Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
					model.eulerAngles=new Vector3(0, model.eulerAngles.y, 0);
					// A forward vector of length localSpeed scaled by deltaTime gives units per
					// second, e.g. speed 5 at 60 fps moves about 0.083 units a frame.
					Vector3 forward1 = model.TransformDirection(0, 0, localSpeed);
					rigidbody.MovePosition (new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z) + forward1 * Time.deltaTime);
					model.animation.Play(runAnim.name);
						if(!isZombieRun){
						isZombieRun = true;
						Invoke ("ZombieRun", 0.5f);
			 		}
			}		
				damageGO.SetActive (false);
			} else if (Vector3.Distance(_me.position, player.position) <= attackDist) {
				localSpeed = 0;
				if (model.animation.IsPlaying("Daying_on_belt") ||
				    model.animation.IsPlaying("Daying_on_back") ||
				   model.animation.IsPlaying("MG_Die_on_back") ||
				   model.animation.IsPlaying("MG_Die_on_back") )
					model.animation.Stop(attackAnim.name);
					Attack ();
				
							
					rigidbody.constraints =RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionY;
			
				if (PlayerFire.level1SE2health == 3){
			
				}					
				// Popups follow the shared health: 2 shows the first, 1 the second, and 0 plays
				// the death sound and shows the third.
				if (PlayerFire.level1SE2health==2 && checkforscore==true){
					enemyscore.text="+100";
					// Runs every frame while the flag is true, so the text drifts upward and a
					// further delayed call is queued until scoredisappear lowers the flag.
					enemyscore.transform.Translate (Vector3.up * 0.1f);
					Invoke ("scoredisappear",0.5f);
			}				
				if(PlayerFire.level1SE2health==1 && checkforscore2==true){
					enemyscore2.text="+100";
					enemyscore2.transform.Translate (Vector3.up * 0.07f);
					Invoke ("scoredisappear2",0.5f);
			}				
				if (PlayerFire.level1SE2health == 0) {
					// The death sound needs the PlayerPrefs string "SoundOn" to equal "True" as
					// well as the static flag.
					if (PlayerPrefs.GetString("SoundOn")=="True")	
						if(playdeathSound==true)
							Invoke ("PlayEnemyDeathSound",0);
							
					damageGO.SetActive (false);
						if(checkforscore3==true)
			{	if(PlayerPrefs.GetInt("RLscr")==1){
					enemyscore3.text="+300";
					enemyscore3.transform.Translate (Vector3.up * 0.07f);
					Invoke ("scoredisappear3",0.5f);
				}
			else{
					enemyscore3.text="+100";
					enemyscore3.transform.Translate (Vector3.up * 0.07f);
					Invoke ("scoredisappear3",0.5f);
			}
		}
	}
								
			} else{
					damageGO.SetActive(false);
				}				
					// Runs after either distance branch on every active frame, dropping the attack
					// layer until Attack raises it again.
					model.animation[attackAnim.name].layer  = -1;
					localSpeed = tempspeed;
		
		}else{       
					rigidbody.constraints =RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ;
				}		
			//------------------------------------------------------If enemy move to player end----------------------------------------
		if (!SPlayerRotation.isPause &&  
			Vector3.Distance(playerForDist.position, transform.position) < attackDist && PlayerProperties.playerHealth > 0) {

		}
			
	}
	/// <summary>
	/// Volume scale 3 plays the clip louder than the attack sounds, which use 2.
	/// </summary>
	public virtual void  PlayEnemyDeathSound (){
			audio.PlayOneShot(enemyDie, 3);
			playdeathSound=false;
    }
	/// <summary>
	/// Returns at once while a death or hit clip plays; past that, Spark is scheduled on every
	/// call.
	/// </summary>
	public virtual void Attack(){
		if (model.animation.IsPlaying("Daying_on_belt") ||
		    model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back")  ||
		    model.animation.IsPlaying("hit1") ){
			return;
		}
			// The attack clip starts only after the burst pause, while shared health is at least 1
			// and PlayerPrefs "level1PE1" is 0.
			if(Time.time > stopMiniTankFireing &&  PlayerFire.level1SE2health >=1  && PlayerPrefs.GetInt("level1PE1")==0)
				model.animation.Play(attackAnim.name);
			Invoke("Spark",0.5f);

		gameObject.rigidbody.useGravity = true;
		// Layer 1 sits above the run clip played below; Play stops only clips on its own layer, so
		// playing run leaves attack running.
		model.animation[attackAnim.name].layer  = 1;
		if (model.animation.IsPlaying("hit1")) {

		}
		model.rotation=Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		model.eulerAngles=new Vector3(0, model.eulerAngles.y, 0);
		Vector3 forward1 = model.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition (new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z) + forward1 * Time.deltaTime);
		model.animation.Play(runAnim.name);
		isZombieRun = false;

		if (model.animation.IsPlaying(attackAnim.name)) {
			Vector3 forward = player.position - transform.position;
			RaycastHit hit;
			// The ray starts half a unit above the pivot and points at the player; if the first
			// thing hit is not tagged Player or MainCamera, the damage object is turned off.
			if (Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), forward, out hit)) {
				Vector3 incomingVec = hit.point - transform.position;
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.DrawRay(hit.point, reflectVec, Color.green);

				if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera") {
					
				} else{
				damageGO.SetActive (false);
			}
		}
	}
		
		if (!isZombieHit) {
			isZombieHit = true;
			// The attack sound comes 1.2 seconds later, and isZombieHit blocks new schedules until
			// it plays.
			Invoke ("ZombieHitPlayer",1.2f);
		}

	}
	public virtual void  scoredisappear (){
		enemyscore.text= string.Empty;
		checkforscore=false;
	}
	public virtual void  scoredisappear2 (){
		enemyscore2.text= string.Empty;
		checkforscore2=false;
	}
	public virtual void  scoredisappear3 (){
		enemyscore3.text= string.Empty;
		checkforscore3=false;
	}
	public virtual void  ZombieHitPlayer (){
		// Random.Range with ints excludes the upper bound, so this gives 0 or 1 with equal chance.
		int zombieAudio = Random.Range(0, 2);
		if (zombieAudio == 0) {
			audio.PlayOneShot (zombieAttack1, 2);
		} else {
				audio.PlayOneShot (zombieAttack2, 2);
		}
		isZombieHit = false;
	}
	public virtual void  ZombieRun (){
	}

	public virtual void  PlayerHit (){

			audio.PlayOneShot (playerHit1, 2);
		
	}
	public virtual void  ForDrawingBloodTexture (){
		isDrawBloodTexture = false;
	}
	public virtual void  Spark (){
		// The near-zero lifetime removes the flame copy almost as soon as it is made, leaving a
		// brief flash at flamePos.
		GameObject remnantsExplosion = (GameObject)Instantiate(flame, flamePos.transform.position,flamePos.transform.rotation);
		Destroy(remnantsExplosion, 0.000007f);
	}

	/// <summary>
	/// Builds a temporary audio object at the given position, destroyed after the clip length, and
	/// also plays the clip through this object's own source; the returned source is gone once that
	/// object is destroyed.
	/// </summary>
	public virtual AudioSource  PlayAudioClip ( AudioClip clip ,   Vector3 position ,   float volume   ){
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source =  (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20;
		source.Play();
		audio.PlayOneShot(clip,2);
		GameObject.Destroy(go, clip.length);
		return source;
	}

	public virtual void  BulletFire (){
			
		// Fires at most once per fireRate, i.e. every 1.5 seconds, and only while shared health is
		// at least 1.
		if (Time.time > nextFire && PlayerFire.level1SE2health >=1) {
			isMachineFire =true;
			var blt = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
			// The local velocity (-3.5, -4, 155) is turned into world space by this transform, so
			// shots go mostly forward with a small drift left and down.
			blt.rigidbody.velocity = transform.TransformDirection(new Vector3(-3.5f, -4, bulletSpeed+150f));
			// Ignoring the shooter's collider keeps a new bullet from hitting its own enemy; each
			// bullet is destroyed after 2.5 seconds.
			Physics.IgnoreCollision(blt.collider, collider);
			Destroy(blt.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets ++;
			//stop fire if bullets count more than 14
			if (countBullets > 14){
				countBullets=0;
				// Sets the pause end that Attack checks, e.g. a 15th shot at Time.time 7.4 gives
				// (int)10.4 = 10.
				stopMiniTankFireing=(int)(3+ Time.time);
				isMachineFire =false;
			}
		}
	}
	public virtual void  Main (){

	}
}
