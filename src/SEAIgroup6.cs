/*
 * Drives one enemy each frame. It freezes when enemies are stopped or the game is paused. It
 * chases the player while outside attackDist, and inside that range it stands still, attacks and
 * shows score pop-ups tied to PlayerFire.level1SE5health. Update picks the branch, and Attack
 * turns the model, plays clips and schedules delayed callbacks by name through Invoke (BulletFire,
 * Spark, ZombieHitPlayer). Shooting is rate-limited by nextFire and paused between bursts through
 * stopMiniTankFireing, and static fields such as playdeathSound are shared by every instance.
 */
using UnityEngine;
using System;


[Serializable]
public class SEAIgroup6 : MonoBehaviour
{
 	//animations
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
	/// Time before which BulletFire will not shoot; pushed fireRate seconds ahead after each shot.
	/// </summary>
	private float nextFire;
	private float fireRate=1.3f;
	private float bulletSpeed=5.0f; 

	/// <summary>
	/// Whole-second time before which Attack queues no BulletFire calls; starts at 0, so firing is
	/// allowed at once.
	/// </summary>
	private int stopMiniTankFireing;
	private int countBullets;
	
	private bool isMachineFire;
	
	/// <summary>
	/// Static, so one value applies to every instance; Update compares the playerForDist to
	/// enemyForDist distance against it.
	/// </summary>
	public static int enemyActivationDistanceG1=300;
	public PlayerRotation SPlayerRotation;
	
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip enemyDie;
	/// <summary>
	/// Shared by all instances: once any instance plays its death sound, none plays it again until
	/// some Start sets it back to true.
	/// </summary>
	static bool playdeathSound=true;

	public Transform player;
	
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	
	public Transform flamePos;
	private float tempspeed;	
	public float localSpeed=5.0f;
	public float attackDist=5;
	private float time;
	private float alpha;	
	private bool isZombieHit=false; 
	private bool isZombieRun=false;
	[NonSerialized] public static bool isZombieHitPlayer=false;
	public bool isDrawBloodTexture=false;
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
	/// Each stays true until its scoredisappear callback runs, and while true the matching pop-up
	/// keeps rising and being re-scheduled every frame.
	/// </summary>
	bool checkforscore=true;
	bool checkforscore2=true;
	bool checkforscore3=true;
	
	 public GameObject nextenemy;
	
	public virtual void  Start (){
		playdeathSound=true;
		PlayerPrefs.SetInt("RLSCORE",0);
		
		gameObject.rigidbody.useGravity=true;
		player = GameObject.Find ("Player").transform;
		tempspeed=localSpeed;
		// Keeps an already assigned _me; otherwise caches this transform, which is used for the
		// attack-range distance.
		if(!_me) _me = transform;
		((AnimationState)model.animation[attackAnim.name]).wrapMode = WrapMode.Loop;
		((AnimationState)model.animation[idleAnim.name]).wrapMode = WrapMode.Once;
		
		bloodTexture=(Texture)Resources.Load("damage",typeof(Texture));
	}
	 
	public virtual void  Update (){
		
		 // Runs before the stop and pause exits, so the next enemy is activated once the counter
		 // is 2 or lower, even while this one is frozen.
		 if(PlayerFire.level1SE5health<=2) nextenemy.SetActive(true);
		// A global stop or a pause freezes the body, stops all clips and skips the rest of the
		// frame.
		if(SniperEnemyAI.enemiesStop)
		{
			
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;//for player not rotate on upperShoulderR	
			
			
			model.animation.Stop();
			
			return;
		}
		else
			if(PlayerFire.isPause == true){
			model.animation.Stop();
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;//for player not rotate on upperShoulderR	
			return;	
		}
		
		if(model.transform.animation.IsPlaying("hit1")||model.transform.animation.IsPlaying("fallBack")||model.transform.animation.IsPlaying("fallToFace"))
		
			if(PlayerFire.isPause == true){
			model.animation.Stop();
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;//for player not rotate on upperShoulderR	
			return;
		}
		
		// Once the player is dead the enemy only idles; Start set idleAnim to play once.
		if(PlayerProperties.playerHealth<=0)
		{
			model.animation.Stop(attackAnim.name);
			model.animation.Play(idleAnim.name);
			
			
		}
		else if(Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistanceG1 && PlayerFire.chkwave1)
		{
			if(!this.model.animation.IsPlaying("Daying_on_belt") || !this.model.animation.IsPlaying("Daying_on_back") || !this.model.animation.IsPlaying("MG_Die_on_back") || !this.model.animation.IsPlaying("MG_Die_on_back"))
					rigidbody.constraints=RigidbodyConstraints.FreezeRotationX| RigidbodyConstraints.FreezeRotationZ;
			
			// Overrides the constraints set just above with FreezeAll and hides damageGO whenever
			// any death clip is playing.
			if(this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_back"))
			{
				rigidbody.constraints=RigidbodyConstraints.FreezeAll;//for player not rotate on upperShoulderR	
				damageGO.SetActive(false);
			}
		
		// Too far for an attack: chase the player
		if (Vector3.Distance(this._me.position, player.position) > attackDist){
			
			// Chasing is skipped while a death clip plays, but damageGO is still turned off below.
			if(!this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_on_back") && !this.model.animation.IsPlaying("MG_Die_on_back")){
			
			model.animation.Stop(attackAnim.name);
			// Restores the chase speed that the attack branch set to zero.
			localSpeed=tempspeed;

		   isZombieHitPlayer = false;

		   	// Turn towards player
		   	
		    model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		   	
		    // Keeps only yaw so the model stays upright.
		    model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			// localSpeed is in units per second; for example, 5 at a deltaTime of 0.02 moves 0.1
			// units.
			Vector3 forward = model.TransformDirection (0, 0, localSpeed);
		 	this.rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+forward*Time.deltaTime);
		    
		    // Walk towards player
		    model.animation.Play(runAnim.name);
		    
		    
		  	// ZombieRun is queued once per chase; Attack clears isZombieRun.
		  	if(!isZombieRun)
		  	{
			    isZombieRun = true;
		  		Invoke("ZombieRun",0.5f);
		  	}
			}
		  	
		  	damageGO.SetActive(false);
		} else if (Vector3.Distance(this._me.position, player.position) <= attackDist) {
			
			// Zero speed makes the forward move inside Attack do nothing, so the enemy only turns
			// in place.
			localSpeed=0;
		
			
			if( this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_back"))
					model.animation.Stop(attackAnim.name);
			
			Attack();
			
			this.rigidbody.constraints=RigidbodyConstraints.FreezeAll;//for player not rotate on upperShoulderR	
			
			// While checkforscore is true, the text rises 0.10 units each frame and scoredisappear
			// is queued again each frame. The first call, 0.5 s later, clears it; at 60 frames per
			// second that is about 30 frames, or roughly 3 units of rise.
			if(PlayerFire.level1SE5health==2&&checkforscore)
			{
				enemyscore.text="+100";
				enemyscore.transform.Translate(Vector3.up * 0.10f);
				Invoke("scoredisappear",0.5f);
				
			}
			if(PlayerFire.level1SE5health==1&&checkforscore2)
			{
				enemyscore2.text="+100";
				enemyscore2.transform.Translate(Vector3.up * 0.07f);
				Invoke("scoredisappear2",0.5f);
				
			}
			// At a counter of 0 the death sound plays through the shared flag, damage is hidden
			// and the last pop-up shows +300 when RLscr is 1, otherwise +100.
			if(PlayerFire.level1SE5health==0) {
				
				if(PlayerPrefs.GetString("SoundOn")=="True" && playdeathSound)
					Invoke("PlayEnemyDeathSound",0);
				
				damageGO.SetActive (false);
				if(checkforscore3)
				if (PlayerPrefs.GetInt ("RLscr") == 1) {
					enemyscore3.text="+300";				
					enemyscore3.transform.Translate(Vector3.up * 0.07f);
					Invoke("scoredisappear3",0.5f);
					
				} else {
					enemyscore3.text="+100";
					enemyscore3.transform.Translate(Vector3.up * 0.07f);
					Invoke("scoredisappear3",0.5f);
					
				}
			
			}
		} else {
				damageGO.SetActive (false);
				model.animation[attackAnim.name].layer = -1;
			localSpeed=tempspeed;
			
		} 
		}
		else
			this.rigidbody.constraints=RigidbodyConstraints.FreezeAll;//for player not rotate on upperShoulderR	
	}
	
	public virtual void  PlayEnemyDeathSound (){
		
		 // Clearing the static flag silences death sounds for every instance.
		 audio.PlayOneShot(enemyDie,3);
 			playdeathSound=false;
	}
	
	public virtual void  Attack (){
		// No attacking while dying or while hit1 plays.
		if(this.model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("hit1"))
			return;
		// Reached every frame in range, so many BulletFire calls queue 2.5 s ahead; the nextFire
		// check in BulletFire keeps real shots to one per 1.3 s.
		if(Time.time > stopMiniTankFireing)Invoke("BulletFire", 2.5f);
		
		
		model.animation.Play(attackAnim.name); 
		Invoke("Spark", 0.5f);
		gameObject.rigidbody.useGravity=true;
		// Play stops only clips on the same layer by default, so with the attack clip on layer 1
		// the run clip started below does not stop it unless runAnim shares that layer.
		model.animation[attackAnim.name].layer = 1; 
		
	   	// Turn towards player
	   	
	    model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
	   	
	    model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		Vector3 forward = model.TransformDirection (0, 0, localSpeed);
	 	// Update sets localSpeed to 0 before calling, so this move is zero there.
	 	this.rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+forward*Time.deltaTime);
	    
	    // Walk towards player
	    model.animation.Play(runAnim.name);
	    
	    // Lets Update queue ZombieRun again on the next chase.
	    isZombieRun = false;
	    
		
	  if(model.animation.IsPlaying(attackAnim.name))
	  {
		// Line-of-sight test cast from 0.5 units above the enemy toward the player.
		Vector3 forward2 = player.position - transform.position;
        RaycastHit hit=new RaycastHit();
        if (Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), forward2, out hit))
        {
            
            Vector3 incomingVec = hit.point - transform.position;
    
        // Use the point's normal to calculate the reflection vector.
    	Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
            // Debug lines appear only in the editor; reflectVec is used for nothing but this
            // drawing.
            Debug.DrawLine(transform.position, hit.point, Color.red);
    	// Draw lines to show the incoming "beam" and the reflection.
    	Debug.DrawRay(hit.point, reflectVec, Color.green);
            // The first hit is neither the player nor the camera, so the view is blocked and
            // damageGO is turned off.
            if (hit.collider.tag != "Player" && hit.collider.tag != "MainCamera")
            {
                    
				damageGO.SetActive(false);
            }
		}
	  }
		
		if(!isZombieHit)
		{
		    // Limits attack sounds to one per 1.2 s; ZombieHitPlayer clears the flag.
		    isZombieHit = true;
	  		Invoke("ZombieHitPlayer",1.2f);
		}
	}
	/// <summary>
	/// Clears the first pop-up and ends its rise; later queued calls just clear it again.
	/// </summary>
	public virtual void scoredisappear()	{
		enemyscore.text=string.Empty;
		checkforscore=false;
	} 
	public virtual void scoredisappear2()
	{
		enemyscore2.text=string.Empty;
		checkforscore2=false;
	}
	
	
	public virtual void scoredisappear3()
	{
		enemyscore3.text=string.Empty;
		checkforscore3=false;
	}
	
	public virtual void  ZombieHitPlayer (){
		
		// The integer Range excludes its upper bound, so the result is 0 or 1, choosing either
		// clip with equal chance.
		int random_audio = UnityEngine.Random.Range(0,2);
    
    if(random_audio == 0)
		audio.PlayOneShot(zombieAttack1,2);	
	else
	    audio.PlayOneShot(zombieAttack2,2);	    
	
	isZombieHit = false;
	}
	
	public virtual void  ZombieRun (){
	}
	
	public virtual void  PlayerHit (){
		audio.PlayOneShot(playerHit1,2);	    
	}
	
	public virtual void  ForDrawingBloodTexture (){
		isDrawBloodTexture = false;
	}
	
	public virtual void  Spark (){
		GameObject m_flame = (GameObject)GameObject.Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		// The tiny delay removes the flame almost at once, so it shows for about a frame.
		GameObject.Destroy(m_flame,0.000007f);
	}
	
	public virtual AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume){
		
	    // The temporary object plays the clip at the given position and is destroyed after
	    // clip.length seconds, so the returned source lasts only that long.
	    GameObject go = new GameObject( "One shot audio" );  
	    go.transform.position = position;  
	    AudioSource source = ((AudioSource)go.AddComponent( typeof(AudioSource) ));
	    source.clip = clip;  
	    source.volume = volume;
	    source.minDistance=20;
	    source.Play();        
	    
		// Also plays the same clip on this object's AudioSource at volume scale 2, so it is heard
		// twice.
		audio.PlayOneShot(clip,2);	    

	    GameObject.Destroy( go, clip.length );
	    
	    return source;
	}
	
	
	public virtual void BulletFire () {
   		if (Time.time > nextFire ) {
   			
   			
   			
			isMachineFire=true;
       		Transform instantiateBullet = UnityEngine.Object.Instantiate(bullet,bulletPosition.position, bulletPosition.rotation) as Transform;
       		// Local velocity is 155 forward (bulletSpeed 5 plus 150), 2.5 left and 4 down, turned
       		// into world space by this object's transform rather than the model's.
       		instantiateBullet.rigidbody.velocity = transform.TransformDirection(new Vector3(-2.5f, -4, bulletSpeed + 150));
       		
		    // Stops the new bullet from colliding with the enemy's own collider.
		    Physics.IgnoreCollision(instantiateBullet.collider, collider);
		    UnityEngine.Object.Destroy(instantiateBullet.gameObject, 2.5f); 
		    nextFire = Time.time + fireRate; 
		    countBullets++;
		    
		    // After the 15th shot the count resets and Attack queues no shots until three whole
		    // seconds ahead; for example, at Time.time 42.7 firing resumes after 45.
		    if(countBullets > 14){
		    	countBullets = 0;	
		    	stopMiniTankFireing = 3 + (int)Time.time;
		    	isMachineFire=false;
		    }
    	}
   	}

   	public virtual void Main (){
	}

}
