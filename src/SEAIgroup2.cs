/*
 * Drives a chasing, shooting enemy with Unity's legacy Animation and Rigidbody components. Each
 * frame Update does one of three things. It freezes the enemy on a global stop, a pause or a dead
 * player. Otherwise, while the player is inside the shared activation radius, it chases until
 * within attackDist and then calls Attack. Attack turns toward the player, fires bursts through
 * BulletFire, spawns flame flashes via Spark and queues attack sounds with Invoke timers; these
 * timers talk back only through private flags such as isZombieHit and isZombieRun. In attack range
 * Update also shows two static PlayerFire health counters as mini health bars and floating score
 * text, each popup cleared by its scoredisappear method.
 */
using UnityEngine;

[System.Serializable]
public class SEAIgroup2 : MonoBehaviour {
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
	/// Earliest Time.time at which BulletFire may spawn another bullet; each shot pushes it forward
	/// by fireRate.
	/// </summary>
	private float nextFire;
	private float fireRate = 0.2F;
	private float bulletSpeed = 5f;
	/// <summary>
	/// Whole-second Time.time before which Attack queues no BulletFire; it is set after each full
	/// burst.
	/// </summary>
	private int stopMiniTankFireing;
	/// <summary>
	/// Shots fired in the current burst; it resets to zero after the fifteenth.
	/// </summary>
	private int countBullets;
	private bool isMachineFire = false;
	public PlayerRotation SPlayerRotation; 
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip enemyDie1;
	public AudioClip enemyDie2;
	public Transform player;
	public Transform model;
	private Transform _me ;
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	public Transform flamePos;
	/// <summary>
	/// Chase speed saved in Start, because Update zeroes localSpeed in attack range and restores it
	/// from here when chasing again.
	/// </summary>
	private float tempspeed;
	public float localSpeed = 5f;
	public float attackDist = 5;
	private float time;
	private float alpha;
	private bool isZombieHit = false;
	private bool isZombieRun = false;
	/// <summary>
	/// Static, so one value is shared by every instance; this class only clears it, while chasing.
	/// </summary>
	[System.NonSerialized]
	public static bool isZombieHitPlayer = false;
	public bool isDrawBloodTexture =false;
	public Texture bloodTexture ;
	public GameObject flame;
	public PlayerProperties PlayerPropertiesVar ;
	public GameObject enemyminihealthbar1;
	public GameObject enemyminihealthbar2;
	public GameObject enemyminihealthbar3;
	public GameObject enemyminihealthbar4;
	public GameObject enemyminihealthbar5;
	
	public GameObject enemyminihealthbar6;
	public TextMesh enemyscore;
	public TextMesh enemyscore2;
	public TextMesh enemyscore3; 
	/// <summary>
	/// Each flag lets its popup show until the matching scoredisappear clears it, and after that
	/// the popup never shows again for this enemy. Both health counters share these three flags and
	/// text meshes.
	/// </summary>
	private bool checkforscore =true;
	private bool checkforscore2 =true;
	private bool checkforscore3 =true;
	/// <summary>
	/// Static radius shared by all instances; beyond this distance between playerForDist and
	/// enemyForDist, Update only freezes the body.
	/// </summary>
	[System.NonSerialized]
	public static int enemyActivationDistanceG1 = 100;


	public virtual void  Start (){
		gameObject.rigidbody.useGravity = true; 
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if(!_me) _me = this.transform;
		// Looping keeps the attack clip running between Attack calls, while idle plays once and
		// stops.
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		bloodTexture = (Texture)Resources.Load ("damage",typeof(Texture));
	}

	public virtual void  Update (){
		// A global stop and a pause both freeze the rigidbody and halt every clip, and nothing
		// else runs that frame.
		if(SniperEnemyAI.enemiesStop==true)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			model.animation.Stop();
		}
		else if (PlayerFire.isPause == true)
		{
			model.animation.Stop();
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			if (model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace"))
			{
				if (PlayerFire.isPause == true)
				{
					model.animation.Stop();
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					
					return;
				}
			}
			
			// With the player dead the enemy drops its attack loop and idles in place.
			if(PlayerProperties.playerHealth <= 0)
			{
				model.animation.Stop(attackAnim.name);
				model.animation.Play(idleAnim.name);
				
			}
			else
			{	
				if(Vector3.Distance( playerForDist.position, enemyForDist.position) <= enemyActivationDistanceG1)
				{
					if(!(model.animation.IsPlaying("Daying_on_belt") && 
					     model.animation.IsPlaying("Daying_on_back") && 
					     model.animation.IsPlaying("MG_Die_on_back") && 
					     model.animation.IsPlaying("MG_Die_on_back")))
						rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
					
					// While any death clip plays, the body is locked and the damage object is
					// hidden.
					if(model.animation.IsPlaying("Daying_on_belt") || 
					   model.animation.IsPlaying("Daying_on_back") || 
					   model.animation.IsPlaying("MG_Die_on_back") || 
					   model.animation.IsPlaying("MG_Die_on_back"))
					{
						rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						damageGO.SetActive (false);
					}
					if(Vector3.Distance(_me.position, player.position) > attackDist)
					{
						
						gameObject.rigidbody.useGravity = true;
						
						if(!model.animation.IsPlaying("Daying_on_belt") && 
						   !model.animation.IsPlaying("Daying_on_back") && 
						   !model.animation.IsPlaying("MG_Die_on_back") && 
						   !model.animation.IsPlaying("MG_Die_on_back")){
							
							model.animation.Stop(attackAnim.name);
							localSpeed = tempspeed;
							isZombieHitPlayer = false;
							// A Slerp factor of Time.deltaTime * 9 closes about 15% of the
							// remaining angle per frame at 60 fps (9/60). Resetting eulerAngles
							// afterwards keeps only yaw, so the enemy never tilts.
							model.rotation = Quaternion.Slerp(model.rotation,Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
							model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
							// Step along the model's local z. Scaled by Time.deltaTime in
							// MovePosition, it moves localSpeed units per second, 5 by default.
							var forward = model.TransformDirection(0, 0, localSpeed);
							rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z) + forward *Time.deltaTime);
							model.animation.Play(runAnim.name);
							// ZombieRun is queued once per chase; Attack clears isZombieRun so the
							// next chase queues it again.
							if(isZombieRun== false){
								isZombieRun = true;
								Invoke("ZombieRun",0.5f);
							}
						}
						damageGO.SetActive (false);
					}
					else if(Vector3.Distance(_me.position, player.position) <= attackDist)
					{
						
						// With localSpeed at zero, the movement step inside Attack turns the enemy
						// without moving it forward.
						localSpeed = 0;
						if( model.animation.IsPlaying("Daying_on_belt") || 
						   model.animation.IsPlaying("Daying_on_back") || 
						   model.animation.IsPlaying("MG_Die_on_back") || 
						   model.animation.IsPlaying("MG_Die_on_back"))
							model.animation.Stop(attackAnim.name);
						
						Attack();
						rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						print ("enemy1: " + PlayerFire.level1SE2health + " enemy2:" + PlayerFire.level1SE3health);
						
						
						// Counter value 3 shows the first bar. Values 2 and 1 switch to the next
						// bar and pop "+100". Value 0 hides the bars and the damage object and
						// pops "+300" when PlayerFire.RLScore is set, "+100" otherwise.
						if (PlayerFire.level1SE2health == 3)
							enemyminihealthbar1.SetActive(true);
						if(PlayerFire.level1SE2health == 2)
						{
							enemyminihealthbar2.SetActive(true);
							enemyminihealthbar1.SetActive(false);
							if(checkforscore == true){
								enemyscore.text = "+100";
								// The popup is raised every frame until it clears. At 60 fps that
								// is about 30 frames in 0.5 s, lifting the text roughly 2.1 units.
								enemyscore.transform.Translate(Vector3.up *0.07f);
								Invoke ("scoredisappear", 0.5f);
							}
							
						}
						if(PlayerFire.level1SE2health == 1)
						{
							enemyminihealthbar3.SetActive(true);
							enemyminihealthbar1.SetActive(false);
							enemyminihealthbar2.SetActive(false);
							if(checkforscore2 == true){
								enemyscore2.text = "+100";
								enemyscore2.transform.Translate(Vector3.up *0.07f);
								Invoke ("scoredisappear2", 0.5f);
							}
							
						}
						if(PlayerFire.level1SE2health == 0)
						{
							enemyminihealthbar1.SetActive(false);
							enemyminihealthbar2.SetActive(false);
							enemyminihealthbar3.SetActive(false);
							damageGO.SetActive (false);
							if(checkforscore3 == true){
								if(PlayerFire.RLScore == true){
									enemyscore3.text = "+300";
									enemyscore3.transform.Translate(Vector3.up *0.07f);
									Invoke ("scoredisappear3", 0.5f);
									
								}
								else
								{
									enemyscore3.text = "+100";
									enemyscore3.transform.Translate(Vector3.up *0.07f);
									Invoke ("scoredisappear3", 0.5f);
									
									
									
								}
							}
						}
						
						
						
						// Same mapping for the second counter on bars 4 to 6, reusing the same
						// text meshes and flags.
						if (PlayerFire.level1SE3health == 3)
							enemyminihealthbar4.SetActive(true);
						if(PlayerFire.level1SE3health == 2)
						{
							enemyminihealthbar5.SetActive(true);
							enemyminihealthbar4.SetActive(false);
							if(checkforscore == true){
								enemyscore.text = "+100";
								enemyscore.transform.Translate(Vector3.up *0.07f);
								Invoke ("scoredisappear", 0.5f);
							}
						}
						if(PlayerFire.level1SE3health == 1)
						{
							enemyminihealthbar6.SetActive(true);
							enemyminihealthbar5.SetActive(false);
							enemyminihealthbar4.SetActive(false);
							if(checkforscore2 == true){
								enemyscore2.text = "+100";
								enemyscore2.transform.Translate(Vector3.up *0.07f);
								Invoke ("scoredisappear2", 0.5f);
							}
						}
						if(PlayerFire.level1SE3health == 0)
						{
							enemyminihealthbar6.SetActive(false);
							enemyminihealthbar5.SetActive(false);
							enemyminihealthbar4.SetActive(false);
							damageGO.SetActive (false);
							if(checkforscore3 == true){
								if(PlayerFire.RLScore == true){
									enemyscore3.text = "+300";
									enemyscore3.transform.Translate(Vector3.up *0.07f);
									Invoke ("scoredisappear3", 0.5f);
									
								}
								else
								{
									enemyscore3.text = "+100";
									enemyscore3.transform.Translate(Vector3.up *0.07f);
									Invoke ("scoredisappear3", 0.5f);
									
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
				}else
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
				if(!SPlayerRotation.isPause)
					if(Vector3.Distance(playerForDist.position, transform.position) < attackDist && PlayerProperties.playerHealth > 0)
				{
				}
			}
		}
	}

	public virtual void  Attack (){
		// No attack happens while a death clip or hit1 plays.
		if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("hit1") ) 
			return;

		// The comparison is against a whole-second value, so firing resumes once Time.time passes
		// that integer.
		if(Time.time > stopMiniTankFireing) 
			Invoke ("BulletFire",0F);
		
		model.animation.Play(attackAnim.name);
		if(!IsInvoking("Spark")) Invoke("Spark",0.5f); 
		gameObject.rigidbody.useGravity = true;
		// Layer 1 gives the attack clip priority over clips on lower layers when both play.
		model.animation[attackAnim.name].layer = 1;
		
		if(model.animation.IsPlaying("hit1"))
		{
		}

		model.rotation = Quaternion.Slerp(model.rotation,Quaternion.LookRotation(player.position - model.position),Time.deltaTime* 9);
		model.eulerAngles = new Vector3(0,model.eulerAngles.y,0);	
		var forward = model.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z) + forward *Time.deltaTime);
		model.animation.Play(runAnim.name);
		isZombieRun = false;

		if(model.animation.IsPlaying(attackAnim.name))
		{
			var fwd = player.position - transform.position; //to find direction: destination - origin. 
			RaycastHit hit;
			// The ray starts half a unit above the pivot. If the first thing it hits is tagged
			// neither Player nor MainCamera, the line of sight is blocked and the damage object is
			// hidden. The reflect vector only feeds the debug lines.
			if (Physics.Raycast (transform.position + new Vector3(0, .5f, 0),fwd, out hit)) {
				
				var incomingVec = hit.point - transform.position;
				var reflectVec = Vector3.Reflect(incomingVec, hit.normal);
				Debug.DrawLine (transform.position, hit.point, Color.red);
				Debug.DrawRay (hit.point, reflectVec, Color.green);
				if(!(hit.collider.tag == "Player" || hit.collider.tag == "MainCamera") )
					damageGO.SetActive(false);
				
			}
		}
		// Keeps at most one attack sound pending; ZombieHitPlayer clears the flag after 1.2 s, so
		// sounds play at most once per 1.2 s.
		if(isZombieHit== false){
			isZombieHit = true;
			Invoke("ZombieHitPlayer",1.2f);
		}
	}
	
	/// <summary>
	/// Runs 0.5 s after a popup. Clearing the flag stops this popup for the rest of the enemy's
	/// life.
	/// </summary>
	public virtual void   scoredisappear (){
		enemyscore.text = string.Empty;
		checkforscore = false;
	}
	public virtual void   scoredisappear2 (){
		enemyscore2.text = string.Empty;
		checkforscore2 = false;
	}
	public virtual void   scoredisappear3 (){
		enemyscore3.text = string.Empty;
		checkforscore3 = false;
		
	}

	public virtual void  ZombieHitPlayer (){
		// Integer Random.Range excludes its maximum, so it returns 0 or 1 and picks either clip
		// evenly, played at volume scale 2.
		var zombieAudio = Random.Range (0, 2);
		if (zombieAudio == 0) {
			this.audio.PlayOneShot (zombieAttack1, 2);
		} else {
			this.audio.PlayOneShot (zombieAttack2, 2);
		}
		isZombieHit = false;
	}
	
	/// <summary>
	/// Target of the chase Invoke; its body is empty.
	/// </summary>
	public virtual void  ZombieRun (){
	}
	
	public virtual void  PlayerHit (){
		this.audio.PlayOneShot(playerHit1,2);	
	}

	public virtual void  ForDrawingBloodTexture (){
		isDrawBloodTexture = false;
	}

	public virtual void  Spark (){		
		GameObject clone;
		// The flame clone is spawned at flamePos and destroyed after 7e-6 seconds.
		clone = (GameObject)Instantiate( flame, flamePos.transform.position,flamePos.transform.rotation);	
		Destroy (clone, 7.0e-06f);	
		// Each Spark reschedules itself every 25 s; Attack queues the first call only while none is
		// pending.
		Invoke("Spark", 25);
	}

	/// <summary>
	/// Plays the clip from a temporary object placed at position, with minDistance 20, and also on
	/// this object's own audio source at scale 2. The temporary object and the returned source are
	/// destroyed after clip.length.
	/// </summary>
	public virtual AudioSource  PlayAudioClip ( AudioClip clip ,   Vector3 position ,   float volume ){
		 GameObject go = new GameObject ("One shot audio");
		 go.transform.position = position;
		 AudioSource source = go.AddComponent (typeof(AudioSource)) as AudioSource;
		 source.clip = clip;
		 source.volume = volume;
		 source.minDistance = 20;
		 source.Play ();
		this.audio.PlayOneShot (clip, 2);
		Destroy (go, clip.length);
		return source;
	}

	public virtual void BulletFire ()
	{
		// With fireRate 0.2, at most five bullets leave per second.
		if(Time.time > nextFire) 
		{
			isMachineFire = true;

			var obj = Instantiate(this.bullet,bulletPosition.position,bulletPosition.rotation) as Transform;
			// Velocity comes from this object's transform, not the model's: local (-4, 0, 155),
			// mostly forward with a slight sideways drift.
			obj.rigidbody.velocity = transform.TransformDirection(new Vector3(-4,0,bulletSpeed + 150) );
			
			// The bullet ignores the shooter's collider and is destroyed after 2.5 s.
			Physics.IgnoreCollision(obj.collider, this.collider,true);
			Destroy(obj.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets += 1;
			// Bursts are fifteen shots long. For example, a burst ending at Time.time 10.7 sets
			// the limit to (int)13.7 = 13, a 2.3 s break; the truncation makes the break between 2
			// and 3 s.
			if(countBullets > 14)
			{
				countBullets = 0;
				stopMiniTankFireing = (int)(3 + Time.time);
				isMachineFire = false;
			}		
		}
	}


	public virtual void Main() {
	}
}
