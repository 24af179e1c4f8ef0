/*
 * Drives an enemy that stays frozen until the player is in range and a PlayerPrefs switch is on,
 * then chases the player and, within attackDist, fires bullet bursts, spawns a flame effect and
 * plays attack sounds. Update is the per-frame entry point: it picks a frozen, chasing or
 * attacking state from the pause flags, the distance and the death clips, and it calls Attack
 * every frame while the player is in range. Attack then schedules BulletFire, Spark and the sound
 * callbacks through Invoke. Health and activation are global PlayerPrefs keys that Start resets.
 * One-shot boolean flags, cleared by their Invoke callbacks, gate the score popups and the death
 * sound.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticEnemyAIgroup6 : MonoBehaviour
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

    /// <summary>
    /// Earliest Time.time at which BulletFire may shoot again; each shot moves it forward by
    /// fireRate.
    /// </summary>
    private float nextFire;

    private float fireRate = 0.1f;

    private float bulletSpeed = 5f;

    /// <summary>
    /// A whole-second Time.time before which Attack schedules no fire; BulletFire sets it after
    /// each 15-shot burst.
    /// </summary>
    private int stopMiniTankFireing;

    /// <summary>
    /// Shots fired in the current burst; it goes back to 0 once it passes 14.
    /// </summary>
    private int countBullets;

    private Boolean isMachineFire = false;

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
    public Transform player;
    public Transform model;
    private Transform _me;
    public Transform enemyForDist;
    public Transform playerForDist;
    public Transform checkHitByEnemy;
    public Transform flamePos;
    /// <summary>
    /// Inspector speed saved in Start, so localSpeed can be restored after Update zeroes it in
    /// attack range.
    /// </summary>
    private float tempspeed;
    public float localSpeed = 5;
    public float attackDist = 5;
    private float time;
    private float alpha;
    public TextMesh enemyscore;
    public TextMesh enemyscore2;
    public TextMesh enemyscore3;
    Boolean isZombieHit = false;
    Boolean isZombieRun = false;
    /// <summary>
    /// Static, so every instance of this class shares one value.
    /// </summary>
    public static Boolean isZombieHitPlayer = false;
    public Boolean isDrawBloodTexture = false;

    /// <summary>
    /// One-shot guards for the three +100 popups; each scoredisappear callback clears its flag, so
    /// each popup shows only once.
    /// </summary>
    private bool checkforscore=true;
    private bool checkforscore2=true;
    private bool checkforscore3 = true;

    /// <summary>
    /// Static and shared by all instances; Update freezes the enemy while the player-to-enemy
    /// distance exceeds this.
    /// </summary>
    public static int enemyActivationDistanceG1 = 1001;
    public Texture bloodTexture;

    public Boolean playdeathSound = true;

    public GameObject flame;

    public PlayerProperties PlayerPropertiesVar;

	// Use this for initialization

	public virtual void Start() {
        // PlayerPrefs keys are global, so every instance resets the same values. Health starts at
        // 3, and enemy8 at 0 keeps Update frozen until that key holds a nonzero value.
        PlayerPrefs.SetInt("staticenemyminihealthbar7", 3);
        PlayerPrefs.SetInt("hb7active", 0);
	    PlayerPrefs.SetInt("enemy8", 0);
	    PlayerPrefs.SetInt("healthless", 0);
        gameObject.rigidbody.useGravity=true;
        player = GameObject.Find ("Player").transform;
        tempspeed = localSpeed;

        if (!_me)
	        _me = transform;
	    // The attack clip plays once per Play call, while idle loops.
	    model.animation[attackAnim.name].wrapMode = WrapMode.Once;
        model.animation[idleAnim.name].wrapMode = WrapMode.Loop;
        bloodTexture = (Texture)Resources.Load("damage",typeof(Texture));
	}
	
    // Update is called once per frame
    public virtual void Update()
    {
        // Because of the else chain, a stopped or paused frame only freezes rotation and halts
        // animation; no chase or attack logic runs.
        if (SniperEnemyAI.enemiesStop)
        {
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
            model.animation.Stop();
        }

        else if (PlayerFire.isPause)
        {
            model.animation.Stop();
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
            return;
        }

        else
        {

			if (model.transform.animation.IsPlaying("hit1") ||
			    model.transform.animation.IsPlaying("fallBack") ||
			    model.transform.animation.IsPlaying("fallToFace"))
			{
				if (PlayerFire.isPause)
				{
					model.animation.Stop();
					rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
					return;
				}

			}

			// Out of range, or enemy8 still 0: all movement and rotation are frozen and the rest
			// of the frame is skipped.
			if (Vector3.Distance(playerForDist.position,enemyForDist.position)>enemyActivationDistanceG1||PlayerPrefs.GetInt("enemy8") == 0)
			{
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				return;
			}
			
			rigidbody.constraints = RigidbodyConstraints.None;

			// While no death clip plays, only X/Z movement stays free. During a death clip
			// everything is frozen and damageGO is hidden.
			if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back")
				&&!model.animation.IsPlaying("MG_Die_on_back")&& !model.animation.IsPlaying("MG_Die_on_back"))
				rigidbody.constraints = RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezeRotation;

            if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") ||
                model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
            {
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                damageGO.SetActive(false);
            }


			if (Vector3.Distance(_me.position, player.position) > attackDist) // if the distance between this and player is greater than atack dist the enemy will run otherwise play the attack anim
			{
				if (!gameObject.rigidbody.useGravity)
					gameObject.rigidbody.useGravity = true;




				// During a death clip the enemy neither turns nor moves.
				if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") ||
                    model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back")) //daying on belt   // do not perform any actions
				{
					
				}
				else
				{
					
					model.animation.Stop(attackAnim.name);
					localSpeed = tempspeed;
					isZombieHitPlayer = false;				
					// The Slerp factor of 9 times deltaTime turns the model about 15% of the
					// remaining angle per frame at 60 fps. Pitch and roll are then zeroed, so the
					// model only yaws.
					model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position),
						Time.deltaTime * 9);
					model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
					
					// localSpeed is in units per second along the model's facing; at 5 units/s and
					// 60 fps each frame moves about 0.083 units.
					Vector3 forward = model.TransformDirection(0, 0, localSpeed);
					rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) +
					                       forward*Time.deltaTime);
					model.animation.Play(runAnim.name);
					
					// Attack clears isZombieRun, so ZombieRun is scheduled once per chase spell.
					if (isZombieRun == false)
					{
						isZombieRun = true;
						Invoke("ZombieRun", .5f);
					}
				}
			}			
			 else if (Vector3.Distance(_me.position, player.position) <= attackDist) 
			{
				// With speed at 0, the movement step inside Attack moves nothing while in range.
				localSpeed = 0;
				// This if covers only the Stop call; Attack runs every frame in range.
				if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") ||
                    model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
				model.animation.Stop(attackAnim.name);
				Attack();
				
				PlayerPrefs.SetInt("hb7active",1);
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

                // Popups follow the global health key: 2 shows enemyscore, 1 shows enemyscore2 and
                // 0 shows enemyscore3. While a flag is true, each frame nudges the text up 0.1
                // units and queues another clear. At 60 fps the text climbs about 9 units over the
                // 1.5 s before the first scoredisappear turns the flag off.
                if (PlayerPrefs.GetInt("staticenemyminihealthbar7") == 2 && checkforscore == true)
                {
                    enemyscore.text = string.Format("+{0}","100");
                    enemyscore.transform.Translate(Vector3.up * 0.1F);
                    
                    Invoke("scoredisappear",1.5f);
                }

                if (PlayerPrefs.GetInt("staticenemyminihealthbar7") == 1 && checkforscore2 == true)
                {
                    enemyscore2.text = string.Format("+{0}", "100");
                    enemyscore2.transform.Translate(Vector3.up * 0.1F);

                    Invoke("scoredisappear2", 1.5f);
                }

                // At 0 health the damage object is hidden. The last popup, the healthless reset
                // and the death sound are triggered once, behind checkforscore3 and
                // playdeathSound.
                if (PlayerPrefs.GetInt("staticenemyminihealthbar7") == 0)
                {
					damageGO.SetActive(false);

                    if (checkforscore3 == true)
                    {
                        enemyscore3.text = string.Format("+{0}", "100");
                        enemyscore3.transform.Translate(Vector3.up * 0.1F);
                        Invoke("scoredisappear3", 1.5f);
                        PlayerPrefs.SetInt("healthless", 0);
						if (playdeathSound)
                        Invoke("PlayEnemyDeathSound", 0);
                    }
                }
            }
			else
			{
				model.animation[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
				
			}
		  }
    }
    /// <summary>
    /// Plays only when the SoundOn preference is the string "True". It clears playdeathSound either
    /// way, so the death sound is attempted once.
    /// </summary>
    public virtual void PlayEnemyDeathSound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
			audio.PlayOneShot(enemyDie1, 3);
		
        playdeathSound = false;
    }

    /// <summary>
    /// Blanks the popup and stops further display; extra queued calls just repeat this.
    /// </summary>
    public virtual void scoredisappear()
    {
        enemyscore.text=string.Format("{0}",string.Empty);
        checkforscore = false;
    }
    public virtual void scoredisappear2()
    {
        enemyscore2.text = string.Format("{0}", string.Empty);
        checkforscore2 = false;
    }
    public virtual void scoredisappear3()
    {
        enemyscore3.text = string.Format("{0}", string.Empty);
        checkforscore3 = false;
    }
    // attack
    public virtual void Attack()
	{
        PlayerPrefs.SetInt("healthless", 1);

        if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("hit1"))
        {
            return;
        }

        // To stop mini tank
        if (Time.time > stopMiniTankFireing)
        {
            Invoke("BulletFire", 0);
        }

        model.animation.Play(attackAnim.name);

        // IsInvoking keeps only one Spark pending; once started, Spark reschedules itself.
        if (!IsInvoking("Spark")) Invoke("Spark", .5f);
        if (!gameObject.rigidbody.useGravity)
            gameObject.rigidbody.useGravity = true;

        // Layer 1 sits above the run clip's default layer, so playing run below does not stop the
        // attack clip.
        model.animation[attackAnim.name].layer = 1;

		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		Vector3 forward = model.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z)+forward*Time.deltaTime);
		model.animation.Play(runAnim.name);
		// Clearing isZombieRun lets Update schedule ZombieRun again on the next chase.
		isZombieRun = false;

        // Debug drawing only: casts from half a unit above the enemy toward the player, then draws
        // the hit line in red and its reflection in green in the Scene view.
        if (model.animation.IsPlaying(attackAnim.name))
		{
			Vector3 direction = player.position - transform.position;
			RaycastHit Hit;
			if (Physics.Raycast (transform.position + new Vector3 (0.0f, 0.5f, 0.0f), direction, out Hit)) {
				Vector3 incomingVec = Hit.point - transform.position;
				Vector3 reflectVec = Vector3.Reflect (incomingVec, Hit.normal);
				Debug.DrawLine (transform.position, Hit.point, Color.red);
				Debug.DrawRay(Hit.point, reflectVec, Color.green);
			}
			
		}
		
		// Limits the attack sound to one per second, because the flag stays set until
		// ZombieHitPlayer runs.
		if (isZombieHit == false)
		{
            isZombieHit = true;
            Invoke("ZombieHitPlayer", 1);
        }	

    }
    public virtual void ZombieHitPlayer()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
		audio.PlayOneShot(zombieAttack1, 2);
        isZombieHit = false;
    }
    // To run the zombie
    public virtual void ZombieRun()
    {
    }

    // Player will hit, player get hit sound
    public virtual void PlayerHit()
    {
        audio.PlayOneShot(playerHit1, 2);

    }

    // To draw bloode texture when the player hits by enemy
    public virtual void ForDrawingBloodTexture()
    {
        isDrawBloodTexture = false;
    }
  
	/// <summary>
	/// Spawns the flame at flamePos and destroys it almost at once. It then repeats every 25 s
	/// indefinitely, whether or not the enemy is attacking.
	/// </summary>
	public virtual void Spark()
	{
		
		GameObject spark = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		Destroy (spark, 0.000007f);
		Invoke ("Spark", 25);
		
		
	}
	
	
	/// <summary>
	/// Plays the clip twice: from a temporary object at position with minDistance 20, and as a
	/// one-shot on this object's own AudioSource. The temporary object is destroyed after the clip
	/// length.
	/// </summary>
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		// Create empty object with audiosource and play audio
		GameObject go = new GameObject ("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent (typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20;
		source.Play ();
		audio.PlayOneShot (clip, 2);

		Destroy (go, clip.length);
		return source;
	}

    public virtual void BulletFire()
    {
        // Enforces at least fireRate (0.1 s) between shots, however often Attack asks.
        if (Time.time <= nextFire)
        {
            return;
        }

        isMachineFire = true; // For sound when machine fires

        Transform bulletIns = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
        // Velocity is given in this enemy's local space, not bulletPosition's: (-4, -30, 1005)
        // rotated by its transform.
        bulletIns.rigidbody.velocity = transform.TransformDirection(new Vector3(-4, -30, bulletSpeed + 1000));

        // Keeps the new bullet from colliding with the enemy that fired it.
        Physics.IgnoreCollision(bulletIns.collider, collider);
        Destroy(bulletIns.gameObject, 2.5f);

        nextFire = Time.time + fireRate; // rate of firing
        countBullets++;
        // After 15 shots the burst ends. For example, at Time.time 12.7 the sum 3 + 12.7 = 15.7
        // truncates to 15, so Attack resumes firing once Time.time passes 15, a pause of 2.3 s
        // rather than 3.
        if (countBullets > 14)
        {
            countBullets = 0;
            stopMiniTankFireing =(int)(3 + Time.time);
            isMachineFire = false;
        }
    }

} // class
