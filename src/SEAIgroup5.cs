/*
 * Drives one enemy that runs at the player, then stops and attacks once within attackDist, showing
 * score popups as the shared PlayerFire.level1SE4health counter drops. Update runs each frame: a
 * global stop or pause freezes the Rigidbody, and otherwise the enemy is active only within
 * enemyActivationDistanceG1 while PlayerFire.chkwave1 is set. In range, Update calls Attack each
 * frame, which queues BulletFire, Spark and ZombieHitPlayer through Invoke. The static fields are
 * shared by every instance of this component.
 */
using System;
using UnityEngine;


[System.Serializable]
public class SEAIgroup5 : MonoBehaviour {
	/// <summary>
	/// Compared with the distance between playerForDist and enemyForDist; beyond it the enemy stays
	/// frozen.
	/// </summary>
	public static int enemyActivationDistanceG1 = 300;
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
	/// Earliest Time.time at which BulletFire spawns another bullet; pushed fireRate seconds ahead
	/// after each shot.
	/// </summary>
	private float nextFire;
	private float fireRate = 1.3f;
	private float bulletSpeed = 5f;
	/// <summary>
	/// Whole-second Time.time before which Attack queues no BulletFire; set about 3 seconds ahead
	/// after each burst of 15 shots.
	/// </summary>
	private int stopMiniTankFireing;
	private int countBullets;
	private bool isMachineFire;
	
	public PlayerRotation SPlayerRotation;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1, playerHit2;
	public AudioClip enemyDie;
	public Transform player;
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	public Transform flamePos;
	/// <summary>
	/// Speed set in the inspector, kept so localSpeed can be restored after it is zeroed for
	/// attacking.
	/// </summary>
	private float tempspeed;
	public float localSpeed = 5;
	public float attackDist = 5f;
	private float time, alpha;
	private bool isZombieHit;
	private bool isZombieRun;
	public static bool isZombieHitPlayer;
	
	/// <summary>
	/// Static, so the death sound plays once across all instances until a Start resets it.
	/// </summary>
	private static bool playdeathSound = true;
	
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
	/// Each popup updates only while its flag is true; the matching scoredisappear method clears
	/// it, so each popup shows once.
	/// </summary>
	bool checkforscore=true;
	bool checkforscore2 =true;
	bool checkforscore3 =true;

	public void Start () {
		playdeathSound = true;
		PlayerPrefs.SetInt ("SE4died", 0);
		GetComponent<Rigidbody>().useGravity = true;
		// Needs a scene object named "Player"; without one, reading transform throws.
		player = GameObject.Find ("Player").transform;
		tempspeed = localSpeed;
		if(!_me) _me = transform;
		
		// Attack loops for as long as the player stays in range; idle plays once.
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;
	}

	public void Update () {
		// Checked every frame, so the next enemy is enabled as soon as the counter reaches 2 or
		// lower.
		if(PlayerFire.level1SE4health <= 2)
			nextenemy.SetActive(true);
		// A global stop and a pause both freeze physics and stop animation, and the rest of Update
		// is skipped.
		if (SniperEnemyAI.enemiesStop){
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			model.GetComponent<Animation>().Stop();
		}else if (PlayerFire.isPause){
			model.GetComponent<Animation>().Stop();
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}else{
		if(model.transform.GetComponent<Animation>().IsPlaying("hit1") 
		   || model.transform.GetComponent<Animation>().IsPlaying("fallBack") 
		   || model.transform.GetComponent<Animation>().IsPlaying("fallToFace"))
			if (PlayerFire.isPause){
				model.GetComponent<Animation>().Stop();
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				return;
			}
		
		if(PlayerProperties.playerHealth <= 0){
			model.GetComponent<Animation>().Stop(attackAnim.name);
			model.GetComponent<Animation>().Play(idleAnim.name);
		}else{
		// Outside activation range, or with the wave flag unset, the enemy is held in place by
		// freezing all constraints.
		if(!(Vector3.Distance(playerForDist.position, enemyForDist.position) > enemyActivationDistanceG1) && PlayerFire.chkwave1)
		{
			if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt")
				||!model.GetComponent<Animation>().IsPlaying("Daying_on_back")
				||!model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
				||!model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
			) 	GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
			// During a death clip the body is frozen and the damage object is turned off.
			if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") 
				|| model.GetComponent<Animation>().IsPlaying("Daying_on_back")
				|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
				|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
				) {
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				damageGO.SetActive (false);
			}
				
			if(Vector3.Distance(_me.position, player.position) > attackDist)
			{
				if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt")
			   	&& !model.GetComponent<Animation>().IsPlaying("Daying_on_back")
			   	&& !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
			   	&& !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")){
					
					model.GetComponent<Animation>().Stop(attackAnim.name);
					
					localSpeed = tempspeed;
					isZombieHitPlayer = false;
					
						// Slerp toward the player with factor deltaTime*9, e.g. 0.15 of the way at
						// 60 fps; pitch and roll are then zeroed so the model turns only around Y.
						model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
						model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
						
						// Displacement per second along the model's facing; times deltaTime,
						// localSpeed 5 at 0.02 s moves 0.1 units.
						Vector3 forward = model.TransformDirection(0,0, localSpeed);
						
							GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + forward * Time.deltaTime);
					
					model.GetComponent<Animation>().Play(runAnim.name);
					if(!isZombieRun)
					{
						isZombieRun = true;
						// The flag keeps only one ZombieRun pending; Attack clears it.
						Invoke ("ZombieRun", .5f);
					}
				}
				damageGO.SetActive (false);
			}
			else if (Vector3.Distance(_me.position, player.position) <= attackDist) {
				
				// Zeroed so the movement step inside Attack leaves the enemy in place.
				localSpeed = 0;
				if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") 
			   	|| model.GetComponent<Animation>().IsPlaying("Daying_on_back")
			   	|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
			   	|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")) model.GetComponent<Animation>().Stop(attackAnim.name);
				Attack ();
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				// While the player is in range, this runs every frame: each frame raises the popup
				// again and queues another scoredisappear, and the first of those to run clears
				// the flag and ends the popup.
				if(PlayerFire.level1SE4health==2 && checkforscore ==true)
				{
					enemyscore.text="+100";
					enemyscore.transform.Translate(Vector3.up *0.1f);
					Invoke ("scoredisappear", .5f);
					
				}
				if(PlayerFire.level1SE4health==1 && checkforscore2 ==true)
				{
					enemyscore2.text="+100";
					enemyscore2.transform.Translate(Vector3.up *0.07f);
					Invoke ("scoredisappear2", .5f);
				}
				// At zero the death sound plays when the "SoundOn" pref is "True", and the last
				// popup shows +300 if the "RLscr" pref is 1, otherwise +100.
				if(PlayerFire.level1SE4health==0)
				{
					if(PlayerPrefs.GetString("SoundOn") == "True" && playdeathSound ) Invoke ("PlayEnemyDeathSound", 0);
					damageGO.SetActive (false);
					if(checkforscore3 ==true ) 
						if(PlayerPrefs.GetInt("RLscr")==1)
						{
							enemyscore3.text="+300";
							enemyscore3.transform.Translate(Vector3.up *0.07f);
							Invoke ("scoredisappear3", .5f);
						}
						else
						{
							enemyscore3.text="+100";
							enemyscore3.transform.Translate(Vector3.up *0.07f);
							Invoke ("scoredisappear3", .5f);
						}
				}
				
				
			} else {
				model.GetComponent<Animation>()[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
			}
		}else{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		}
		}
	}
	/// <summary>
	/// Volume scale 3; clearing the shared flag stops other instances from playing it too.
	/// </summary>
	public void PlayEnemyDeathSound() {
		audio.PlayOneShot(enemyDie, 3);
		playdeathSound = false;
	}
	/// <summary>
	/// Does nothing during death or hit clips.
	/// </summary>
	public void Attack(){
		if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") 
		   	|| model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back")
		   	|| model.GetComponent<Animation>().IsPlaying("hit1")) return;
		// Called every frame in range, so several BulletFire calls may be pending at once; the
		// nextFire check inside BulletFire limits firing to one bullet per fireRate.
		if(Time.time > stopMiniTankFireing && PlayerFire.level1SE4health >= 1)
			Invoke("BulletFire", 2.5f); 
		model.GetComponent<Animation>().Play (attackAnim.name);
		Invoke ("Spark", .5f);
		GetComponent<Rigidbody>().useGravity = true;
		// On layer 1, the attack clip survives the later Play of the run clip, since Play stops
		// only clips on the same layer.
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;
		
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
				model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
				
				Vector3 forward = model.TransformDirection(0,0, localSpeed);
				
				GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + forward * Time.deltaTime);

		model.GetComponent<Animation>().Play(runAnim.name);
		isZombieRun = false;
		
		//Shooting
		if(model.GetComponent<Animation>().IsPlaying(attackAnim.name))
		{
			//Shooting
			Vector3 pos = player.position - transform.position;
			RaycastHit hit; 
			// Cast from 0.5 units above the enemy toward the player; when the first thing hit is
			// not tagged Player or MainCamera, the damage object is turned off. The reflect vector
			// is used only for editor debug lines.
			if ( Physics.Raycast ( transform.position + new Vector3(0, 0.5f, 0), pos, out hit) ){
				Vector3 newposition = hit.point - transform.position;
	
				Vector3 reflectVector = Vector3.Reflect(newposition, hit.normal);
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.DrawRay(hit.point, reflectVector, Color.green);
				
				if(hit.collider.tag != "Player" && hit.collider.tag != "MainCamera")
					damageGO.SetActive (false);
			}
		}
		
		// Only one ZombieHitPlayer is pending at a time, so attack sounds come at most once every
		// 1.2 seconds.
		if(!isZombieHit)
		{	
			isZombieHit = true;
			Invoke ("ZombieHitPlayer", 1.2f);
		}
		
	}
	public void scoredisappear()
	{
		enemyscore.text=string.Empty;
		checkforscore=false;
	}
	public void scoredisappear2()
	{
		enemyscore2.text=string.Empty;
		checkforscore2=false;
	}
	public void scoredisappear3()
	{
		enemyscore3.text=string.Empty;
		checkforscore3=false;
	}

	public void ZombieHitPlayer(){
		// The integer Range excludes its upper bound, so this yields 0 or 1 with even odds.
		var randZombieAttackClip = UnityEngine.Random.Range(0, 2);

		if (randZombieAttackClip == 0) {
			audio.PlayOneShot (zombieAttack1, 2);

		} else {
			audio.PlayOneShot (zombieAttack2, 2);

		}
		isZombieHit = false;
	}

	public void ZombieRun(){
	}

	public void PlayerHit() {
		audio.PlayOneShot (playerHit1, 2);
	}

	public void ForDrawingBloodTexture() {
		
		isDrawBloodTexture = false;
	}
	public void Spark ()
	{
		GameObject clone = (GameObject)Instantiate (flame, flamePos.transform.position, flamePos.transform.rotation);
		Destroy(clone, 0.000007f);
	}

	/// <summary>
	/// Plays the clip at a position through a temporary AudioSource that is destroyed after the
	/// clip's length, and also plays it on this object's own source at volume scale 2.
	/// </summary>
	public AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		var go = new GameObject("One shot audio");
		go.transform.position = position;
		var source = go.AddComponent(typeof(AudioSource)) as AudioSource;
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20;
		source.Play();
		audio.PlayOneShot (clip, 2);
		Destroy(go, clip.length);
		return source;
	}
	
	public void BulletFire(){
		if(Time.time > nextFire && PlayerFire.level1SE4health >= 1) 
		{
			isMachineFire = true;
			var cloneT= Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform; 
			// Local velocity of 2.5 to the side, 6 downward and bulletSpeed + 150 = 155 forward,
			// turned into world space by this enemy's transform.
			cloneT.rigidbody.velocity = transform.TransformDirection (new Vector3(-2.5f, -6, bulletSpeed + 150));
			// Keeps the bullet from colliding with the enemy that fired it.
			Physics.IgnoreCollision(cloneT.collider, collider, true);
			Destroy (cloneT.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets++;
			// After 15 shots the count resets and firing pauses; the int cast truncates, e.g.
			// Time.time 12.7 gives 15, so Attack queues no more BulletFire calls until Time.time
			// passes 15.
			if(countBullets > 14)
			{
				countBullets = 0;
				stopMiniTankFireing = (int)(3 + Time.time);
				isMachineFire = false;
			}
		}
	}
}
