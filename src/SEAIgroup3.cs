/*
 * Drives one enemy soldier each frame, using static state shared with PlayerFire, PlayerProperties
 * and SniperEnemyAI to decide whether to freeze, idle, chase or attack the player. Beyond
 * attackDist, Update turns the model toward the player and moves the rigidbody forward. Within
 * attackDist it calls Attack, which plays the attack clip, schedules BulletFire, Spark and
 * ZombieHitPlayer through Invoke, and raycasts toward the player. Score popups and follow-up
 * enemies are tied to PlayerFire.level1SE3health dropping from 2 to 0. Start caches the player,
 * the transform and the base speed that Update relies on.
 */
using UnityEngine;
using System;

[Serializable]
public class SEAIgroup3 : MonoBehaviour
    {
    //Animation Clips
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

    //Bullet
    public Transform bullet;

    public Transform bulletPosition;

    public AudioClip enemyAudio;

    /// <summary>
    /// Earliest Time.time at which BulletFire may spawn another bullet; each shot pushes it
    /// fireRate seconds ahead.
    /// </summary>
    private float nextFire = 0.0f;
    /// <summary>
    /// Static, so shared by every instance: Update acts only while playerForDist and enemyForDist
    /// are within this many world units.
    /// </summary>
    public static int enemyActivationDistanceG1 = 300;
    private float fireRate = 1.3f;
    private float bulletSpeed = 5.0f;
    /// <summary>
    /// Whole-second Time.time before which Attack schedules no new BulletFire; it is set after each
    /// burst.
    /// </summary>
    int stopMiniTankFireing;
    /// <summary>
    /// Bullets fired in the current burst; BulletFire resets it after the fifteenth shot.
    /// </summary>
    int countBullets = 0;
    bool isMachineFire;

   

    //Script Reference

    public PlayerRotation SPlayerRotation;

    //Audio Clips
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip playerHit1;
    public AudioClip playerHit2;
    public AudioClip enemyDie;

    //Not Important
    public Transform player;
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	

    public Transform flamePos;
    /// <summary>
    /// Copy of localSpeed taken in Start, so chasing can restore the speed that attacking sets to
    /// zero.
    /// </summary>
    private float tempspeed;

    public float localSpeed = 5.0f;
    public float attackDist = 5;
    private float time;
    private float alpha;
    private bool isZombieHit;
    private bool isZombieRun;
    [NonSerialized]
    public static bool isZombieHitPlayer;
    /// <summary>
    /// Static, so once any instance plays the death sound, the sound stays off for all of them
    /// until some instance's Start resets it.
    /// </summary>
    private static bool playdeathSound = true;
    public bool isDrawBloodTexture;
    public Texture bloodTexture;
    public GameObject flame;

    public PlayerProperties PlayerPropertiesVar;

    //
    public GameObject enemyminihealthbar1;

    public GameObject enemyminihealthbar2;

    public GameObject enemyminihealthbar3;

    public TextMesh enemyscore, enemyscore2, enemyscore3;

    /// <summary>
    /// Each flag turns false once its popup is cleared, so each popup is shown at most once.
    /// </summary>
    bool checkforscore = true, checkforscore2 = true, checkforscore3 = true;

    public GameObject nextenemy, nextenemy2;


    


    public virtual void Start()
    {
        playdeathSound = true;
        gameObject.rigidbody.useGravity = true;
        player = GameObject.Find("Player").transform;
        // Saves the inspector speed before Update or Attack can change localSpeed.
        tempspeed = localSpeed;
        if (!_me) _me = transform;
        // ClampForever holds the attack clip on its last frame instead of stopping it, so
        // IsPlaying on it stays true for the raycast check in Attack.
        model.animation[attackAnim.name].wrapMode = WrapMode.ClampForever;
        model.animation[idleAnim.name].wrapMode = WrapMode.Loop;
        // Loads an asset named "damage" from a Resources folder, replacing any texture assigned in
        // the inspector.
        bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
    }





    // Update is called once per frame
    public virtual void Update()
    {
        // These checks run before the pause checks, so follow-up enemies still appear while
        // paused: at health 2 only nextenemy is active, and at 0 both are.
        if (PlayerFire.level1SE3health <= 2)
        {
            nextenemy.SetActive(true);
        }
        if (PlayerFire.level1SE3health == 0)
        {
            nextenemy2.SetActive(true);
        }
        // A global stop or a pause freezes the rigidbody and stops every clip on the model.
        if (SniperEnemyAI.enemiesStop)
        {
            rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            model.animation.Stop();
        }
        else if (PlayerFire.isPause)
        {
            model.animation.Stop();
            rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
        else
        {
            // Each of these nested checks returns early only when the named clip is playing and
            // the game is paused.
            if (model.transform.animation.IsPlaying("hit1"))
            if (PlayerFire.isPause)
            {
                model.animation.Stop();
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                return;
            }
            if (model.transform.animation.IsPlaying("fallBack"))
            if (PlayerFire.isPause)
            {
                model.animation.Stop();
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                return;
            }
            if (model.transform.animation.IsPlaying("fallToFace"))
            if (PlayerFire.isPause)
            {
                model.animation.Stop();
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                return;
            }
            // Once the player is dead, the enemy drops its attack clip and idles.
            if (PlayerProperties.playerHealth <= 0)
            {
                model.animation.Stop(attackAnim.name);
                model.animation.Play(idleAnim.name);
            }
            else if ((Vector3.Distance(playerForDist.position, enemyForDist.position) <= SEAIgroup3.enemyActivationDistanceG1) && PlayerFire.chkwave1)
            {
                // Within range and in wave 1, the body may move and yaw, with only X and Z
                // rotation locked, unless a death clip is playing.
                if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("MG_Die_on_back"))
                    rigidbody.constraints = (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ);

                // During a death clip the body is frozen completely and damageGO is hidden.
                if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
                {
                    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    damageGO.SetActive(false);
                }

                if (Vector3.Distance(_me.position, player.position) > attackDist)
                {
                    if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("MG_Die_on_back"))
                    {
                        model.animation.Stop(attackAnim.name);
                        localSpeed = tempspeed;
                        isZombieHitPlayer = false;

                        // Slerp by deltaTime times 9 turns toward the player: at 60 fps, 9/60 =
                        // 0.15 of the remaining angle each frame.
                        model.rotation = Quaternion.Slerp(model.rotation,
                        Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9.0f);

                        // Zeroing pitch and roll keeps the model upright when the player stands
                        // higher or lower.
                        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                        // Local forward scaled by localSpeed; multiplied by deltaTime below, it
                        // moves localSpeed units per second, for example 5 with the default.
                        Vector3 fwd = model.TransformDirection(0, 0, localSpeed);

                        rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + fwd * Time.deltaTime);

                        model.animation.Play(runAnim.name);


                        // Ensures ZombieRun is scheduled once per chase; Attack clears the flag.
                        if (!isZombieRun)
                        {
                            isZombieRun = true;
                            Invoke("ZombieRun", 0.5f);
                        }
                    }
                    damageGO.SetActive(false);

                }
                else if (Vector3.Distance(_me.position, player.position) <= attackDist)
                {

                    // With speed zero, the forward step inside Attack moves the body nowhere.
                    localSpeed = 0;

                    if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
                        model.animation.Stop(attackAnim.name);



                    // Runs every frame while in range, so anything Attack schedules with Invoke is
                    // requested each frame.
                    Attack();

                    // Keeps the enemy fixed while attacking; the chase path unlocks it again.
                    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    if (PlayerFire.level1SE3health == 3)
                    {
                    }

                    // At health 2, "+100" appears and is nudged up 0.1 units each frame until
                    // scoredisappear clears it and its flag 0.5 seconds later; health 1 does the
                    // same with the second popup.
                    if (PlayerFire.level1SE3health == 2 && checkforscore == true)
                    {
                        enemyscore.text = "+100";
                        enemyscore.transform.Translate(Vector3.up * (0.1f));
                        Invoke("scoredisappear", 0.5f);
                    }
                    if (PlayerFire.level1SE3health == 1 && checkforscore2 == true)
                    {
                        enemyscore2.text = "+100";
                        enemyscore2.transform.Translate(Vector3.up * (0.07f));
                        Invoke("scoredisappear2", 0.5f);
                    }

                    if (PlayerFire.level1SE3health == 0)
					{
						// The sound setting is kept in PlayerPrefs as the string "True";
						// playdeathSound stops this from repeating after the first play.
						if (PlayerPrefs.GetString("SoundOn") == "True" && playdeathSound == true)
                            Invoke("PlayEnemyDeathSound", 0);
                        damageGO.SetActive(false);

                        if (checkforscore3 == true)
                        {
							// When the "RLscr" preference equals 1 the last popup shows "+300",
							// otherwise "+100".
							if (PlayerPrefs.GetInt("RLscr") == 1)
                            {
                                enemyscore3.text = "+300";
                                enemyscore3.transform.Translate(Vector3.up * (0.07f));
                                Invoke("scoredisappear3", 0.5f);
                            }
                            else
                            {
                                enemyscore3.text = "+100";
                                enemyscore3.transform.Translate(Vector3.up * (0.07f));
                                Invoke("scoredisappear3", 0.5f);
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

            }
            else rigidbody.constraints = RigidbodyConstraints.FreezeAll;

            //Attack Distance Calculation
               
            if (!SPlayerRotation.isPause && playerForDist != null && Vector3.Distance(playerForDist.position, this.transform.position) < attackDist && PlayerProperties.playerHealth > 0)
            {
            }
        }
        }

    public virtual void PlayEnemyDeathSound()
    {
        // Clearing the shared flag stops Update from scheduling this sound again.
        this.audio.PlayOneShot(enemyDie, 3.0f);
        playdeathSound = false;
    }

    
    //Attack Method
    public virtual void Attack()
    {
        // Attacking is skipped during death clips or the hit1 reaction.
        if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("hit1"))
            return;

        //Mission is running
        if (Time.time > stopMiniTankFireing && PlayerFire.level1SE3health>=1)
            Invoke("BulletFire", 2.5f);
        

        model.animation.Play(attackAnim.name);
        Invoke("Spark", 0.5f);
        gameObject.rigidbody.useGravity = true;
		// With the attack clip on layer 1, the run clip started below does not stop it, because
		// Play stops only clips on the same layer by default.
		model.animation[attackAnim.name].layer = 1;
		if (model.animation.IsPlaying ("hit1")) 
		{
			
		}
        // Same yaw-only turn toward the player as in the chase path in Update.
        model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9.0f);
        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);


        Vector3 fwd = model.TransformDirection(0, 0, localSpeed);
        rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + fwd * Time.deltaTime);

        model.animation.Play(runAnim.name);
        isZombieRun = false;


        // Casts from half a unit above the enemy toward the player; if the first thing hit is not
        // tagged Player or MainCamera, the view is blocked and damageGO is hidden. The debug lines
        // appear only in the Scene view.
        if (model.animation.IsPlaying(attackAnim.name))
        {
            Vector3 fwd1 = player.position - this.transform.position;
            RaycastHit detectHit1;

            if (Physics.Raycast(this.transform.position + new Vector3(0, .5f, 0), fwd1, out detectHit1))
            {

                Vector3 inv1 = detectHit1.point - this.transform.position;
                Vector3 newDir1 = Vector3.Reflect(inv1, detectHit1.normal);

                Debug.DrawLine(this.transform.position, detectHit1.point, Color.red);
                Debug.DrawRay(detectHit1.point, newDir1, Color.green);



                if (detectHit1.collider.tag == "Player" || detectHit1.collider.tag == "MainCamera")
                {

                }
                else
                {
                    damageGO.SetActive(false);
                }
            }
        }


        // Gates the attack sound so it plays at most once per 1.2 seconds; ZombieHitPlayer clears
        // the flag.
        if (!isZombieHit)
        {
            isZombieHit = true;
            Invoke("ZombieHitPlayer", 1.2f);
        }
    }

  
    public virtual void scoredisappear()
    {
        // Called through Invoke; clearing the flag keeps Update from showing this popup again.
        enemyscore.text = string.Empty;
        checkforscore = false;
    }

    public virtual void scoredisappear2()
    {
        enemyscore2.text = string.Empty;
        checkforscore2 = false;
    }

    public virtual void scoredisappear3()
    {
        enemyscore3.text = string.Empty;
        checkforscore3 = false;
    }

    public virtual void ZombieHitPlayer()
    {
        // The integer Range excludes its upper bound, so this yields 0 or 1 and picks each attack
        // sound half the time.
        int zombieAudio = UnityEngine.Random.Range(0, 2);
        if (zombieAudio == 0)
            this.audio.PlayOneShot(zombieAttack1, 2.0f);
        else
            this.audio.PlayOneShot(zombieAttack2, 2.0f);

        isZombieHit = false;

    }

    public virtual void ZombieRun()
    {
    }
  
    public virtual void PlayerHit()
    {
        this.audio.PlayOneShot(playerHit1, 2.0f);
    }

    public virtual void ForDrawingBloodTexture()
    {
        isDrawBloodTexture = false;
    }

    //Spark for enemies
    public virtual void Spark()
    {
        GameObject clone;
        // Spawns the flame at flamePos; the destroy delay is a tiny fraction of a frame, so the
        // flash is short-lived.
        clone = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        Destroy(clone, 0.0000070f);

    }

    public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Builds a temporary positioned AudioSource for the clip, also plays the clip through this
        // object's own source at volume 2, and destroys the temporary object after the clip's
        // length.
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
        source.clip = clip;
        source.volume = volume;
        source.minDistance = 20;
        source.Play();
        this.audio.PlayOneShot(clip, 2.0f);

        Destroy(go, clip.length);
        return source;
    }


    //Bullet Fire Method
    public virtual void BulletFire()
    {
        if (Time.time > nextFire && PlayerFire.level1SE3health>=1 )
        {
            isMachineFire = true;
            Transform instantiateBullet;
            // The bullet's velocity below is local (-2.5, -4, 155) turned into world space by this
            // transform, mostly forward at about 155 units per second with slight left and
            // downward drift.
            instantiateBullet = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;

            // Give the bullet a velocity
            instantiateBullet.rigidbody.velocity = transform.TransformDirection(new Vector3(-2.5f, -4, bulletSpeed + 150));
            // Stops the new bullet from colliding with the enemy that fired it.
            Physics.IgnoreCollision(instantiateBullet.collider, collider);
            //Here I Destroy bullet after 2.5f seconds 
            Destroy(instantiateBullet.gameObject, 2.5f);
            // Sets the earliest time for the next shot; at Time.time 10 the next may fire after
            // 11.3.
            nextFire = Time.time + fireRate;
            countBullets++;

            // After the fifteenth shot the burst resets and new fire is held off about 3 seconds:
            // at Time.time 20.4, stopMiniTankFireing becomes (int)23.4 = 23.
            if (countBullets > 14)
            {
                countBullets = 0;
                stopMiniTankFireing = (int)(3 + Time.time);
                isMachineFire = false;
            }
        }
    }

}
