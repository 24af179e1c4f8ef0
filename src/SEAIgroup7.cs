/*
 * Drives one enemy in a Unity scene. While a shared wave flag is set and the player is within an
 * activation range, it turns toward the player and runs at them, then stops and attacks once
 * within attackDist. Update does this every frame. It fully freezes the rigidbody on a global stop
 * or pause flag, and reads a shared health counter on PlayerFire to show floating score texts,
 * play a death sound and activate follow-up enemies. Attack and the Invoke-scheduled callbacks
 * (scoredisappear*, ZombieHitPlayer, Spark) reset the flags that stop actions repeating every
 * frame. Start must run first, because it finds the player object and sets the clip wrap modes.
 */
using System;
using UnityEngine;

[Serializable]
public class SEAIgroup7 : MonoBehaviour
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
    public GameObject cubecollider;
    public Transform bullet;
    public Transform bulletPosition;
    public AudioClip enemyAudio;
    /// <summary>
    /// Time after which BulletFire may spawn its next bullet; each shot sets it to Time.time plus
    /// fireRate, so shots are at least 1.3 s apart.
    /// </summary>
    private float nextFire = 0.0f;
    private float fireRate = 1.3f;
    private float bulletSpeed = 5.0f;
    /// <summary>
    /// Whole-second time stamp before which Attack will not start the attack clip. BulletFire
    /// truncates 3 + Time.time into it, so a burst ending at 10.6 s gives 13.
    /// </summary>
    private int stopMiniTankFireing = 0;
    /// <summary>
    /// Counts bullets in the current burst; when it exceeds 14, on the 15th shot, it returns to 0
    /// and the three-second pause starts.
    /// </summary>
    private int countBullets = 0;
    private bool isMachineFire = false;
    public PlayerRotation SPlayerRotation;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip playerHit1;
    public AudioClip playerHit2;
    public AudioClip enemyDie;
    public Transform player;
    public Transform model;
    private Transform _me;
    public Transform enemyForDist;
    public Transform playerForDist;
    public Transform checkHitByEnemy;
    public Transform flamePos;
    /// <summary>
    /// Keeps the inspector speed so localSpeed can be zeroed while attacking and restored when the
    /// chase resumes.
    /// </summary>
    private float tempspeed = 0;
    public float localSpeed = 5.0f;
    public float attackDist = 5;
    private float time = 0.0f;
    private float alpha = 0.0f;
    /// <summary>
    /// True while a ZombieHitPlayer call is pending, so only one attack sound is queued at a time;
    /// the callback clears it.
    /// </summary>
    private bool isZombieHit = false;
    /// <summary>
    /// Set when the chase schedules ZombieRun and cleared by Attack, so only one ZombieRun is
    /// scheduled per chase.
    /// </summary>
    private bool isZombieRun = false;
    /// <summary>
    /// Static, so one value is shared by every instance of this class.
    /// </summary>
    [NonSerialized] public static bool isZombieHitPlayer = false;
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
    /// Each flag stays true until its scoredisappear callback runs, after which that score text is
    /// never shown again.
    /// </summary>
    bool checkforscore = true;
    bool checkforscore2 = true;
    bool checkforscore3 = true;
    /// <summary>
    /// Range shared by all instances, compared with the distance between playerForDist and
    /// enemyForDist before this enemy chases or attacks.
    /// </summary>
    [NonSerialized] public static int enemyActivationDistanceG1 = 300;
    /// <summary>
    /// Static, so once any instance plays the death sound no other instance plays it, until a Start
    /// sets it back.
    /// </summary>
    [NonSerialized] private static bool playdeathSound = true;
    public GameObject nextenemy;
    public GameObject nextenemy2;

    public virtual void Start()
    {
        // Re-arms the shared death-sound flag whenever an instance starts.
        playdeathSound = true;
        // Resets the stored RLSCORE value to 0 each time an instance starts.
        PlayerPrefs.SetInt("RLSCORE", 0);
        gameObject.rigidbody.useGravity = true;
        // Looks up the object named "Player"; if none exists, Find returns null and reading
        // transform throws.
        player = GameObject.Find("Player").transform;
        tempspeed = localSpeed;

        if (!_me) _me = transform;
        
        // The attack clip plays once so it can finish, while idle loops for as long as the player
        // is dead.
        model.animation[attackAnim.name].wrapMode = WrapMode.Once;
        model.animation[idleAnim.name].wrapMode = WrapMode.Loop;
        bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
    }

    public virtual void Update()
    {
        // Both checks run every frame, so the follow-up enemies are re-activated on each frame the
        // shared health stays at these values: nextenemy at 1 or below, nextenemy2 also at 0.
        if (PlayerFire.level1SE6health <= 1)
        {
            nextenemy.SetActive(true);
        }
        if (PlayerFire.level1SE6health == 0)
        {
            nextenemy2.SetActive(true);
        }
        // Both the global stop flag and pause freeze every position and rotation axis and halt all
        // clips.
        if (SniperEnemyAI.enemiesStop)
        {
            rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

            model.animation.Stop();
        }

        else if (PlayerFire.isPause)
        {
            model.animation.Stop();
            rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        }
        else
        {
            if (model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace"))
                if (PlayerFire.isPause)
                {
                    model.animation.Stop();
                    rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                    return;
                }
            // Once the player's health is 0 or less, the enemy stops attacking and idles instead
            // of chasing.
            if (PlayerProperties.playerHealth <= 0)
            {
                model.animation.Stop(attackAnim.name);
                model.animation.Play(idleAnim.name);
            }
            else
            {
                // Chase and attack happen only inside the activation range and while the wave flag
                // is set; otherwise the else branch keeps the body frozen.
                if ((Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistanceG1) && PlayerFire.chkwave1)
                {
                    if (!model.animation.IsPlaying("Daying_on_belt") || !model.animation.IsPlaying("Daying_on_back") || !model.animation.IsPlaying("MG_Die_on_back") || !model.animation.IsPlaying("MG_Die_on_back"))
                        rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

                    // After the previous statement loosened the constraints, a playing death clip
                    // freezes the body again and hides damageGO.
                    if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
                    {
                        rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                        damageGO.SetActive(false);
                    }
                    // Farther than attackDist, the enemy chases the player unless a death clip is
                    // playing.
                    if (!(Vector3.Distance(_me.position, player.position) <= attackDist))
                    {
                        if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("MG_Die_on_back"))
                        {
                            model.animation.Stop(attackAnim.name);
                            localSpeed = tempspeed;
                            isZombieHitPlayer = false;
                            // Turns toward the player at a rate of 9 × deltaTime, then zeroes
                            // pitch and roll so only the yaw changes.
                            model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
                            model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                            // Moves along the model's facing by localSpeed × deltaTime; at 5 units
                            // per second and 60 fps that is about 0.083 units per frame.
                            Vector3 forward = model.TransformDirection(0, 0, localSpeed);
                            rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + forward * Time.deltaTime);
                            model.animation.Play(runAnim.name);
                            if (!isZombieRun)
                            {
                                isZombieRun = true;
                                Invoke("ZombieRun", 0.5f);
                            }
                        }
                        damageGO.SetActive(false);
                    }
                    else if (!(Vector3.Distance(_me.position, player.position) > attackDist))
                    {
                        // Zeroed so the movement step inside Attack leaves the body where it is
                        // while attacking.
                        localSpeed = 0;
                        if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back"))
                            model.animation.Stop(attackAnim.name);
                        Attack();
                        rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                        if (PlayerFire.level1SE6health == 3)
                        {
                          
                        }
                        // Invoke is queued on every frame this holds, so the text rises 0.1 units
                        // per frame until the first scoredisappear call, 0.5 s later, clears it
                        // and its flag.
                        if (PlayerFire.level1SE6health == 2 &&  checkforscore)
                        {
                            enemyscore.text = "+100";
                            enemyscore.transform.Translate(Vector3.up * 0.1f);
                            Invoke("scoredisappear", 0.5f);
                        }
                        if (PlayerFire.level1SE6health == 1 && checkforscore2)
                        {
                            enemyscore2.text = "+100";
                            enemyscore2.transform.Translate(Vector3.up * 0.07f);
                            Invoke("scoredisappear2", 0.5f);
                        }
                        if (PlayerFire.level1SE6health == 0)
                        {
                            // The death sound needs the stored SoundOn string to equal "True" and
                            // the shared flag to still be set.
                            if (PlayerPrefs.GetString("SoundOn") == "True")
                            {
                                if (playdeathSound)
                                    Invoke("PlayEnemyDeathSound", 0);
                            }
                            damageGO.SetActive(false);
                            if (checkforscore3)
                            {
                                // A stored RLscr of 1 awards +300 on the final kill; any other
                                // value shows +100.
                                if (PlayerPrefs.GetInt("RLscr") == 1)
                                {
                                    enemyscore3.text = "+300";
                                    enemyscore3.transform.Translate(Vector3.up * 0.07f);
                                    Invoke("scoredisappear3", 0.5f);
                                }
                                else
                                {
                                    enemyscore3.text = "+100";
                                    enemyscore3.transform.Translate(Vector3.up * 0.07f);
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
                else
                    rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

                if (!SPlayerRotation.isPause)
                {
                    if (!(Vector3.Distance(playerForDist.position, transform.position) >= attackDist) && (!(PlayerProperties.playerHealth <= 0)))
                    {
                    
                    }
                }
            }
        }
    }
    /// <summary>
    /// Plays the death clip at volume scale 3 and clears the shared flag so no instance plays it
    /// again.
    /// </summary>
    public virtual void PlayEnemyDeathSound()
    {
        audio.PlayOneShot(enemyDie, 3.0F);
        playdeathSound = false;
    }

    /// <summary>
    /// Called every frame while the player is within attackDist. It starts the attack clip, queues
    /// a muzzle flame and an attack sound, and keeps the enemy facing the player.
    /// </summary>
    public virtual void Attack()
    {
        // While a death clip or hit1 is playing, the attack does nothing at all: no clip, flame or
        // sound.
        if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("hit1"))
            return;
        // The attack clip starts only after the burst pause has passed and while the shared health
        // is at least 1.
        if (!(Time.time <= stopMiniTankFireing))
        {
            if (PlayerFire.level1SE6health >= 1)
                model.animation.Play(attackAnim.name);	
        }
        // Queued on each call, so one flame is spawned 0.5 s after every frame spent attacking.
        Invoke("Spark", 0.5f);
        gameObject.rigidbody.useGravity = true;
        // Layer 1 sits above the run clip's layer, so playing the run clip below does not stop the
        // attack clip, since Play only stops clips on its own layer.
        model.animation[attackAnim.name].layer = 1;
        if (model.animation.IsPlaying("hit1"))
        {
        }
        model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
        Vector3 forward = model.TransformDirection(0, 0, localSpeed);
        rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + forward * Time.deltaTime);
        model.animation.Play(runAnim.name);
        isZombieRun = false;
        // While the attack clip plays, a ray is cast from half a unit above this object toward the
        // player. If the first collider hit is not tagged Player or MainCamera, something blocks
        // the line and damageGO is hidden.
        if (model.animation.IsPlaying(attackAnim.name))
        {
            Vector3 fwd = player.position - transform.position;
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), fwd, out hit))
            {
                Vector3 direction = hit.point - transform.position;
                Vector3 reflection = Vector3.Reflect(direction, hit.normal);
                // Debug lines are drawn only in the editor's scene view.
                Debug.DrawLine(transform.position, hit.point, Color.red);
                Debug.DrawRay(hit.point, reflection, Color.green);
                if ((hit.collider.tag == "Player" || hit.collider.tag == "MainCamera"))
                {
                }
                else
                {
                    damageGO.SetActive(false);
                }
            }
        }
        // The attack sound fires 1.2 s later, which limits it to one sound per 1.2 s while
        // attacking.
        if (!isZombieHit)
        {
            isZombieHit = true;
            Invoke("ZombieHitPlayer", 1.2f);
        }
    }

    /// <summary>
    /// Clears the first score text and disables it for good; scoredisappear2 and scoredisappear3 do
    /// the same for the other two.
    /// </summary>
    public virtual void scoredisappear()
    {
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
        int zombieAttackSoundSelection;
        // The integer form of Range excludes its upper bound, so the result is 0 or 1 and each
        // attack clip has an even chance.
        zombieAttackSoundSelection = UnityEngine.Random.Range(0, 2);
        if (zombieAttackSoundSelection == 0)
            audio.PlayOneShot(zombieAttack1, 2);
        else
            audio.PlayOneShot(zombieAttack2, 2);
        isZombieHit = false;
    }
    public virtual void ZombieRun()
    {
    }
    public virtual void PlayerHit()
    {
        audio.PlayOneShot(playerHit1, 2);
    }

    /// <summary>
    /// Clears the blood-texture flag.
    /// </summary>
    public virtual void ForDrawingBloodTexture()
    {
        isDrawBloodTexture = false;
    }

    public virtual void Spark()
    {
        // Spawns the flame at flamePos with a very short lifetime, so it shows for about one
        // frame.
        GameObject muzzleFlameTrans = ((GameObject)(UnityEngine.Object.Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation)));
        UnityEngine.Object.Destroy(muzzleFlameTrans, 0.000007f);
    }

    /// <summary>
    /// Creates a temporary object with its own AudioSource at the given position and plays the clip
    /// from it. The same clip also plays through this object's audio at scale 2. The temporary
    /// object is destroyed after the clip's length, which also destroys the returned source.
    /// </summary>
    public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
        source.clip = clip;
        source.volume = volume;
        source.minDistance = 20;
        source.Play();
        audio.PlayOneShot(clip, 2);
        Destroy(go, clip.length);
        return source;
    }

    public virtual void BulletFire()
    {
        // Fires only after nextFire and while the shared health is at least 1.
        if (!(Time.time <= nextFire))
        {
            if (PlayerFire.level1SE6health >= 1)
            {
                isMachineFire = true;
                Transform bullettranform = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
                // The local vector (-2.5, -4, 155) is turned into world space by this transform,
                // so the shot leans left and down and travels forward at about 155 units per
                // second.
                bullettranform.rigidbody.velocity = transform.TransformDirection(new Vector3(-2.5f, -4, bulletSpeed + 150));
                // Stops the new bullet from colliding with the enemy that fired it; each bullet is
                // destroyed after 2.5 s.
                Physics.IgnoreCollision(bullettranform.collider, this.collider);
                Destroy(bullettranform.gameObject, 2.5f);
                nextFire = Time.time + fireRate;
                countBullets++;
                if (countBullets > 14)
                {
                    countBullets = 0;
                    stopMiniTankFireing = (int)(3 + Time.time);
                    isMachineFire = false;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
