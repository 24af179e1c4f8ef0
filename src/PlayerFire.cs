/*
 * Runs one shooter level from the player's side. It reads touches on an on-screen fire area, fires
 * one of three weapons, and casts a ray from the screen centre to hurt enemies found by collider
 * tag. It also keeps the score in PlayerPrefs and draws every HUD element and dialog with
 * immediate-mode GUI. Each OnGUI pass calls DrawGamePlayGUI, which calls CameraJerk when a touch
 * lands in rectFire; CameraJerk spends ammo, calls checkHit to resolve the hit, and calls
 * ReloadWeapon when a magazine runs out. Enemy health lives in fifteen static ints that Start
 * resets. Waves and the win and lose screens advance through Invoke-scheduled methods that flip
 * flags and activate entries of level.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unity adds a CharacterController to the same GameObject whenever this component is attached, so
/// one is always present beside it.
/// </summary>
[Serializable]
[RequireComponent (typeof(CharacterController))]

public class PlayerFire : MonoBehaviour {
	
	
public  GameObject	rlRocket ;
public  GameObject	zombie ;
public  GameObject	JoystickBG ;
public  GameObject	JoystickGameObj ;
public GameObject touchPad;	
public GameObject metalEffect;
public GameObject concreteEffect;
/// <summary>
/// Prefab cloned at the hit point whenever a shot lands on a tagged enemy; each clone is destroyed
/// 0.5 s later.
/// </summary>
public GameObject bloodEffect;
/// <summary>
/// Holds only the most recent blood clone; every enemy hit overwrites it before scheduling that
/// clone's destruction.
/// </summary>
public GameObject enemyhitblood;
public TextMesh headshottext;
public  GameObject rocket ;
/// <summary>
/// Needs at least three entries. OnGUI counts CapsuleCollider children of level[0] and level[2],
/// and the wave callbacks activate level[1] and level[2].
/// </summary>
public GameObject[] level;
public  GameObject 	checkpoint;

private Vector2 touchDeltaPosition;
public object y;
public  object x;
public  float speed = 0.8f;
public int enemyPower = 1;
/// <summary>
/// Rounds left in the WEAPON_GUN magazine; CameraJerk takes one per shot and ReloadWeapon refills
/// it to 30.
/// </summary>
public int playerGunBurst = 30;
/// <summary>
/// Rounds left in the WEAPON_TT magazine; CameraJerk takes one per shot and ReloadWeapon refills it
/// to 8.
/// </summary>
public int DplayerGunBurst = 8;
/// <summary>
/// Launcher shots left before a reload. The initializer says 4, but Start sets 3, so the first load
/// allows three shots and later loads come from ReloadWeapon.
/// </summary>
public int rlGunBurst = 4;
/// <summary>
/// Whole-second Time.time value before which WEAPON_GUN may not fire or toggle its scope;
/// ReloadWeapon sets it to (int)Time.time + 4.
/// </summary>
public int timeReload ;
public int DtimeReload;
/// <summary>
/// Written as (int)(Time.time + 0.5) on each WEAPON_TT shot and compared against Time.time before
/// the launcher may fire. A shot at 3.7 s gives 4, so the launcher waits 0.3 s; a shot at 3.2 s
/// gives 3, so there is no wait.
/// </summary>
public int DFireTime ;
/// <summary>
/// WEAPON_GUN reserve, shown after the slash on the HUD; each gun reload takes 30, so 90 allows
/// three reloads.
/// </summary>
public int countReload = 90;
/// <summary>
/// Launcher reloads left. Firing needs it above zero, ReloadWeapon lowers it by one, and CameraJerk
/// forces it to 0 once the second load runs low.
/// </summary>
public int counterRL = 2;
public float timer1 ;
public int timer2 ;
public int counterscore ;
/// <summary>
/// Running total added to by checkHit and copied into the "scr" key after every change; the HUD and
/// best-score check read "scr", not this field.
/// </summary>
private int score;
/// <summary>
/// Loaded from "bestScore" in Start and raised in OnGUI when a failed mission's "scr" is higher.
/// </summary>
private int bestScore;
/// <summary>
/// Result of the latest raycast in checkHit; every branch there reads the collider, tag and point
/// from it.
/// </summary>
public RaycastHit hit;
public  bool timeUp;
/// <summary>
/// Zoom state read by DrawGamePlayGUI to choose field of view and overlay; only the WEAPON_GUN
/// scope button flips it, and Start clears it.
/// </summary>
public static bool isSnipper ;
/// <summary>
/// While true, OnGUI draws only the pause dialog and DrawPauseDialog keeps Time.timeScale at 0; the
/// resume, restart and menu buttons clear it.
/// </summary>
public static bool isPause ;
public bool isRL ;
public bool isReloadSec ;
public bool isReloadDef ;
public bool isReloadRL ;
public static bool isRocketFire ;
/// <summary>
/// Flipped around the fire-button drawing, but both branches draw the same button with style 9, so
/// the value changes nothing on screen.
/// </summary>
public bool istexFire = true;
public bool istexZoom = true;
public bool isAdsPause = true;
public bool collectionActivation;
public bool isDeathAds = true;
public bool isPlayLevelExplosion = true;
/// <summary>
/// Set by Allclear or leveldialogtiming; while true, OnGUI hides the HUD, freezes time and shows
/// the level-cleared dialog.
/// </summary>
private bool drawleveldialog;
private string BestTimeText;
/// <summary>
/// Set by launcher kills of enemies tagged level1SE1 to level1SE7 and cleared in Start; nothing in
/// this class reads it back.
/// </summary>
public static bool RLScore ;
public bool timeblink = true;
public bool timeblinkstart ;

[NonSerialized]
public static float  rotationSpeed = 130f;
public Texture  snipper ;
public PlayerProperties SPlayerProperties ;
public AudioClip ReloadSound ;
public AudioClip FireSound ;
public AudioClip TTFireSound ;
public AudioClip RLFireSound ;
public AudioClip metalSound ;
public AudioClip concreteSound ;
public AudioClip buttonClick ;
public AudioClip buttonClickSound ;

public static bool  soundscheck  = true;

/// <summary>
/// Screen size read once, when the component instance is created; every rect below derives from
/// these, so later resolution changes do not move the controls.
/// </summary>
private float SW = Screen.width;
private float SH = Screen.height;
public GUISkin guiSkin;
private Texture texPause ;
private Texture texFire  ;
private Texture texReload;
public Texture  texSnipper ; 
private Texture texRL ;
private Texture texSecGun  ;
private Texture texDifGun  ;
private Texture texStand;
private Texture texSit  ;
Texture targetPointer;

private Texture texDReload  ;
private Texture clockBG  ;
private Texture clockFG ;
private Texture texResume ;
private Texture texRestart  ;
private Texture texMenu ;
private Texture texBG;
private Texture checkpointClear;
public Texture  levelCleared ;
public Texture  pause ;
public Texture  gameOver ;

public Texture texscoreTT ;
public Texture texscoreGUN ;
public Texture texscoreRL ;

private Texture texZombie;
public Texture JoystickBGTex ;
private Texture texPlayerBlood ;
/// <summary>
/// Taken from clockFG's pixel width in Start, after loadResources has loaded that texture.
/// </summary>
public float clockFGMaxWidth ;
/// <summary>
/// Health shown on the bar. It stays 100 while PlayerProperties.playerHealth is exactly 1000 and
/// otherwise copies playerHealth, which runs on a 0 to 1000 scale.
/// </summary>
public float currentHealth;

public Texture cash ;
public Texture wave1 ;
public Texture wave2 ;
public Texture wave3 ;
public Texture killAllEnemies ;
public Texture timerclock ;
public Texture AllClear ;
public Texture YouLose ;
/// <summary>
/// Shows the all-clear banner until Allclear clears it 2.5 s after the last wave's enemies are
/// gone.
/// </summary>
private bool chkAllEnemies ;
/// <summary>
/// Shows the you-lose banner until YouLosed clears it and switches to the game-over dialog.
/// </summary>
private bool chkYouLose ;

[NonSerialized]
public static int currentwave =1;

[NonSerialized]
public static int currentweapon = 1 ;

private object startTime ;
int btnHealthX ;
int btnHealthY ;
int btnHealthWidth ;
int btnHealthHeight ;

public GameObject  cameraPos ;
public Vector3 cameraVec ;

/// <summary>
/// Weapon ids compared against SelWeapon everywhere; SelWeapon starts at WEAPON_TT and changes only
/// through the three weapon buttons.
/// </summary>
public int WEAPON_TT = 1 ;
public int WEAPON_GUN = 2 ;
public int WEAPON_RL = 3 ;
public int SelWeapon = 1 ;

/// <summary>
/// Built in Start and tested against raw touch positions, whose y axis starts at the bottom of the
/// screen, unlike GUI rects. At 1920x1080 it spans x 1664 to 1897 and y 108 to 341 from the bottom.
/// </summary>
Rect  rectFire;
Rect rectZoom ;

public int zombieactive1 ;
public int zombieactive2 ;
public int zombieactive3 ;
public int zombieactive4 ;
public bool checklevel ; 
/// <summary>
/// Incremented on every GUI pass while zoomed; nothing in this class reads it.
/// </summary>
private int counterzoom;
public bool chktimestart ;
public CharacterController character ;
/// <summary>
/// Set by YouLosed; while true, OnGUI freezes time, saves the best score and draws the game-over
/// dialog instead of the HUD.
/// </summary>
private bool missionfailed;

 

[NonSerialized]
public static AndroidJavaClass pluginClassP ;

[NonSerialized]
public static AndroidJavaObject jObjectP ;

/// <summary>
/// Shown by playerbloodtex while any enemy still has health left, and hidden once all fifteen are
/// at zero.
/// </summary>
public GameObject playerDamage ;
public TextMesh headshot ;
 
/// <summary>
/// Fifteen per-enemy hit counters, each matched to the collider tag of the same name in checkHit.
/// Static fields outlive Application.LoadLevel, so Start sets each back to 3 on every scene load.
/// </summary>
public static int level1SE1health = 3;
public static int level1SE2health  = 3;
public static int level1SE3health  = 3;
public static int level1SE4health  = 3;
public static int level1SE5health  = 3;
public static int level1SE6health  = 3;
public static int level1SE7health  = 3;

public static int level1PE1health  = 3;
public static int level1PE2health  = 3;
public static int level1PE3health  = 3;
public static int level1PE4health  = 3;
public static int level1PE5health  = 3;
public static int level1PE6health  = 3;
public static int level1PE7health  = 3;
public static int level1PE8health   = 3;


/// <summary>
/// Launcher counters shown on the HUD as current / max. CameraJerk lowers countbulletsRL by 3 per
/// shot and sets both to 9 after each load is spent.
/// </summary>
public int countbulletsRL = 9 ;
public int maxbulletsRL = 18 ;
/// <summary>
/// WEAPON_TT reserve; each reload takes 8, so 48 gives six refills, after which CameraJerk stops
/// reloading.
/// </summary>
public int maxbulletsTT = 48 ;
public bool chktimer = true ;

/// <summary>
/// Wave-banner flags. Each becomes true once its banner's Invoke fires, which stops that banner
/// from being drawn again; Start clears them because statics survive reloads.
/// </summary>
public static bool chkwave1;
public static bool chkwave2 ;
public static bool chkwave3 ;
public static bool chkkillallenemies ;


public virtual void Start () {
	
	
	
 

	// Zeroes a group of integer flags that the dialog code below sets to 1 while a dialog is open
	// and back to 0 on leaving it.
	PlayerPrefs.SetInt("admobbanner" , 0);
	PlayerPrefs.SetInt("chartboost" , 0);
	PlayerPrefs.SetInt("heyzap" , 0);
	PlayerPrefs.SetInt("leadbolt" , 0);
	PlayerPrefs.SetInt("chkfortext" , 0);
	chkYouLose = false ;
	chkAllEnemies = false ;
	
	missionfailed = false ;
	
	// Restart and menu both reload scenes without ending the process, so these statics would keep
	// the last round's values unless reset here.
	level1SE1health = 3;
	level1SE2health  = 3;
	level1SE3health  = 3;
	level1SE4health  = 3;
	level1SE5health  = 3;
	level1SE6health  = 3;
	level1SE7health  = 3;

	level1PE1health  = 3;
	level1PE2health  = 3;
	level1PE3health  = 3;
	level1PE4health  = 3;
	level1PE5health  = 3;
	level1PE6health  = 3;
	level1PE7health  = 3;
	level1PE8health   = 3;

	
	currentwave = 1;
	// "scr" is the score the HUD and game-over logic read; zeroing it keeps a fresh scene from
	// showing the last run's score.
	PlayerPrefs.SetInt("scr" , 0);
	bestScore = PlayerPrefs.GetInt("bestScore");
	PlayerPrefs.SetInt("radaractivedeactive",0);
	// Overrides the field initializer so the first launcher load allows three shots before
	// ReloadWeapon is needed.
	rlGunBurst = 3 ;
	PlayerPrefs.SetInt("crl" ,0);
	PlayerPrefs.SetInt("RLscr" , 0) ;
	PlayerPrefs.SetInt ("level1PE1activated", 0 ) ;

	// Time.timeScale is global and the dialogs set it to 0, so a scene reached from a frozen
	// dialog must restore it.
	Time.timeScale = 1;
	isSnipper  = false ;
	counterRL = 2;
	 
	maxbulletsRL = 18 ;
	maxbulletsTT = 48 ;
	
	PlayerPrefs.SetInt("RLSCORE" , 0);
	
	SelWeapon = WEAPON_TT ;
	
	// Sizes come from screen height, so the fire area stays square. At 1920x1080: x = 1920 - 256 =
	// 1664, y = 1080 - 972 = 108, side 233.
	rectFire = new Rect (SW -SH * 0.237f , SH - SH*0.9f , SH * 0.216f , SH * 0.216f) ;
	rectZoom = 	new Rect (SW -SH * 0.2f , SH * 0.401f  , SH * 0.2f , SH * 0.2f) ;
	RLScore = false;
	// Must run before loadResources and before any fire or weapon button touches the gun objects
	// held by SPlayerProperties.
	SPlayerProperties.loadPlayerProperties();	
	// Textures load before the next line reads clockFG.width and before OnGUI draws targetPointer,
	// so this order must stay.
	loadResources ();
	startTime = 10f;
	clockFGMaxWidth = clockFG.width;
	currentHealth = 100;
	// 1000 works as an untouched value: OnGUI sizes the bar from currentHealth while playerHealth
	// equals exactly 1000, and from playerHealth once it drops.
	PlayerProperties.playerHealth = 1000 ;
	
	// Health bar dimensions scale with screen height; at 1080 pixels the width is 540 and the
	// height 46.
	btnHealthWidth = (int)(SH* 0.5f) ;
	btnHealthHeight = (int)(SH* 0.043f) ;
	
	
	btnHealthX = (int)(SH*0.17f) ;
	btnHealthY = (int)(SH*0.025f) ;
	// These sizes hold only until OnGUI, which recomputes custom style 2 from Screen.width on
	// every call.
	guiSkin.customStyles [0].fontSize = (int)(SH* 0.035f);
	guiSkin.customStyles [1].fontSize = (int)(SH* 0.055f);
	guiSkin.customStyles [2].fontSize = (int)(SW * 0.05f);
	// Only the exact string "False" mutes; any other stored value counts as on and is rewritten as
	// "True", so the later == "True" checks for click sounds pass.
	if (PlayerPrefs.GetString("SoundOn") == "False" ){
		
		AudioListener.volume = 0;
	}
	else {
		
		PlayerPrefs.SetString("SoundOn" , "True");
		AudioListener.volume = 1;
	}
	chkwave1 = false ;
	chkwave2 = false ;
	chkwave3 = false ;
	chkkillallenemies = false ;
	// Starting value for timer1; nothing in this class counts it down.
	timer1 = 179;
	timeblinkstart = false ;
	timeblink = true ;
}
public virtual void loadResources()
{
	
	 // Every texture must exist under a Resources folder with these exact names. A missing one
	 // yields null, and Start reads clockFG.width while OnGUI reads targetPointer's size right
	 // after.
	 texPause = (Texture)Resources.Load("btnpause",typeof(Texture)) ;
	 texFire = (Texture)Resources.Load("firebutton",typeof(Texture)) ;
	 texReload = (Texture)Resources.Load("texReload",typeof(Texture)) ;

	 texRL = (Texture)Resources.Load("gs1",typeof(Texture)) ;
	 texSecGun = (Texture)Resources.Load("gs2",typeof(Texture)) ;
	 texDifGun = (Texture)Resources.Load("P",typeof(Texture)) ;

	 texStand = (Texture)Resources.Load("texStand",typeof(Texture)) ;
	 texSit = (Texture)Resources.Load("texSit",typeof(Texture)) ;



	 targetPointer = (Texture)Resources.Load("targt",typeof(Texture)) ;
	 texDReload = (Texture)Resources.Load ("texDReload", typeof(Texture ));

	 clockBG = (Texture)Resources.Load("helthbar",typeof(Texture));
	 clockFG = (Texture)Resources.Load ("innerhealthbar",typeof(Texture ));

	 texResume = (Texture)Resources.Load("texResume",typeof(Texture)) ;
	 texRestart = (Texture)Resources.Load("texRestart",typeof(Texture)) ;
	 texMenu = (Texture)Resources.Load ("texMenu", typeof(Texture ));
	 texBG = (Texture)Resources.Load ("texBG", typeof(Texture ));

	 texZombie = (Texture)Resources.Load ("texZombie", typeof(Texture ));
	 texPlayerBlood = (Texture)Resources.Load ("texPlayerBlood", typeof(Texture ));

}
/// <summary>
/// Each frame out of pause schedules another playerbloodtex call 6 seconds later. Drain calls
/// therefore begin 6 s after start and then run once per frame, so health lost per second grows with
/// frame rate: at 60 fps about 60 × 0.225 = 13.5 per second.
/// </summary>
public virtual void Update(){
 
	// Invoke runs on scaled time, so calls queued before a pause wait while Time.timeScale is 0.
	// Pausing only stops new calls from being queued; playerbloodtex checks isPause again when it
	// runs.
	if (!isPause) Invoke ("playerbloodtex", 6);

	
}
public virtual void OnGUI(){
	// GUI.skin does not persist between OnGUI calls, so it is assigned at the start of each call
	// before any control is drawn.
	GUI.skin = guiSkin;

	if (currentweapon >= 4 ) currentweapon = 1 ;
	// Recomputed on every pass from the live Screen.width, unlike the rects, which use the SW and
	// SH captured at creation.
	guiSkin.customStyles [2].fontSize = Screen.width / 40;
	guiSkin.customStyles [3].fontSize = Screen.width / 10 ;
	guiSkin.customStyles [4].fontSize = Screen.width / 50 ;
	guiSkin.customStyles [5].fontSize = Screen.width / 40 ;
	
	// Drawn on every pass until wave1deactive runs, and each pass queues another wave1deactive.
	// The banner disappears when the first one fires, 3 s after the first draw.
	if (!chkwave1 && !isPause){
		
		GUI.DrawTexture (new Rect(SW *0.1f , SH*0.185f ,SH* 1.5f,SH*0.6f),wave1);
		Invoke ("wave1deactive" , 3);
	}
	// The kill-all-enemies banner works the same way: each pass queues killenemiesdeactive, and
	// the first call to run hides the banner and sets chktimestart.
	if (chkkillallenemies && !isPause){

		GUI.DrawTexture (new Rect(SW *0.001f , SH*0.165f ,SW* 1f,SH*0.13f),killAllEnemies);
		Invoke ("killenemiesdeactive" , 3);
	}
	
	// The crosshair is drawn at half the texture's size, offset from the screen centre by about a
	// quarter of its width and height, so it sits roughly centred.
	if ( !(PlayerProperties.playerHealth <= 0) && !isSnipper && !isPause)
		
		GUI.DrawTexture( new Rect(SW/2-targetPointer.width/3.7f,SH/2-targetPointer.height/3.4f,targetPointer.width/2, targetPointer.height/2),targetPointer);
	
	if (isPause) {
		
		DrawPauseDialog();
	}
	// Once health reaches zero, every pass shows the you-lose banner and queues YouLosed, so the
	// game-over dialog opens 2.5 s after death.
	if ( PlayerProperties.playerHealth <= 0) {

		chkYouLose = true ;
		Invoke ( "YouLosed" , 2.5f);
	}
	
	
	// Runs on every GUI pass while failed, so time stays frozen and the flags stay set. isDeathAds
	// lets the third flag be set only once per instance.
	if(missionfailed){
		
		Time.timeScale = 0;
		PlayerPrefs.SetInt("admobbanner",1);
		PlayerPrefs.SetInt("radaractivedeactive",1);
		if (isDeathAds ){
			PlayerPrefs.SetInt("heyzap",1);
			isDeathAds = false ;
		}
		// Example: "scr" 1500 against a best of 1200 stores 1500 under "bestScore", and
		// PlayerPrefs.Save writes it out at once.
		if(PlayerPrefs.GetInt("scr") > bestScore){
			
			bestScore = PlayerPrefs.GetInt("scr");
			PlayerPrefs.SetInt("bestScore", bestScore);
			PlayerPrefs.Save();
		}
		// Centred dialog 0.7 of the screen wide, its height drawn from 0.6 of the width times
		// 569/835. At 1920x1080 that gives 1344 x 785 at (288, 147.5).
		GUI.DrawTexture (new Rect((SW - SW*0.7f)/2 , (SH - SW*0.6f*569/835)/2 ,SW* 0.7f,SW*0.6f *569/835),gameOver);
		
		// Retry reloads the current scene. timeScale is restored first because it is global and
		// the next scene would otherwise start frozen. The scene load completes after this call,
		// so the statements below still run.
		if(GUI.Button(new Rect(SW * 0.365f , (SH*0.350f) , SH * 0.4f , (SH*0.700f *107/438)),"" ,guiSkin.customStyles[1] )){
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
			PlayerPrefs.SetInt("radaractivedeactive",0);

			missionfailed = false;
			
			StartCoroutine(Load());	
			PlayerPrefs.SetInt("admobbanner",0);
			PlayerPrefs.SetInt("heyzap",0);
			
			if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		}
		
		// Menu returns to scene 0 and sets the three chktext flags on levelselection before it
		// loads.
		if(GUI.Button(new Rect(SW * 0.365f , (SH*0.550f) , (SH * 0.4f) , (SH*0.700f *107/438)),"" ,guiSkin.customStyles[2] )){
			
			Time.timeScale = 1;
			
			Application.LoadLevel(0);
			PlayerPrefs.SetInt("radaractivedeactive",0);
			missionfailed = false;

			levelselection.chktext = true ;
			levelselection.chktext2 = true ;
			levelselection.chktext3 = true ;
			PlayerPrefs.SetInt("admobbanner",0);
			PlayerPrefs.SetInt("heyzap",0);
			
			StartCoroutine(Load());	
			if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		}
	}

	// Example: playerHealth 1000 gives 100/100 * 540 / 1.5515 = 348 pixels at a 1080-pixel height;
	// after draining to 750 it gives 0.75 * 348 = 261.
	float healthbarWidth ;
	if (PlayerProperties.playerHealth == 1000 ){
	 healthbarWidth = (currentHealth/100)* btnHealthWidth /1.5515f;
	} 
	else {
		currentHealth = PlayerProperties.playerHealth;
	  	healthbarWidth = (currentHealth/1000)* btnHealthWidth /1.5515f;
	}
	// The HUD appears only when no dialog is open; the wave banners above are drawn independently
	// of this.
	if( !missionfailed && !isPause && !drawleveldialog){
	 
		DrawGamePlayGUI();
	 	GUI.DrawTexture(new Rect(btnHealthX,btnHealthY*0.6f,btnHealthWidth*0.98f,btnHealthHeight+Screen.height*0.035f),clockBG);		 
		GUI.DrawTexture(new Rect(SH*0.246475f,btnHealthY+btnHealthY*0.93f,healthbarWidth,btnHealthHeight-btnHealthHeight*0.77f),clockFG);
		GUI.DrawTexture(new Rect(Screen.width*0.434f,Screen.height*0.024575f,Screen.height*0.25f,Screen.height*0.25f*65/160),cash);
		GUI.Label(new Rect(SH * 0.88f , SH * 0.057f , SH * 0.3f , SH * 0.3f),string.Empty + PlayerPrefs.GetInt("scr"),guiSkin.customStyles[5]);
		// The Escape key also pauses; on Android the back button reports as Escape.
		if(GUI.Button(new Rect(SW*0.01f , SH * 0.015f , SH *0.14f , SH*0.14f),"",guiSkin.customStyles[6]) || Input.GetKeyDown(KeyCode.Escape) ){
			
			isPause= true;
			if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		}
		// Each label reads magazine / reserve: WEAPON_TT rounds, launcher counters, then
		// WEAPON_GUN rounds.
		GUI.Label(new Rect(SW * 0.09f , SH * 0.390f , SH * 0.250f , SH * 0.25f) , DplayerGunBurst + " / " + maxbulletsTT ,guiSkin.customStyles[4]);
		GUI.Label(new Rect(SW * 0.09f , SH * 0.540f , SH * 0.250f , SH * 0.25f) , countbulletsRL + " / " + maxbulletsRL ,guiSkin.customStyles[4]);
		GUI.Label(new Rect(SW * 0.08f , SH * 0.690f , SH * 0.250f , SH * 0.25f) , playerGunBurst + " / " + countReload ,guiSkin.customStyles[4]);
		
		if(chkAllEnemies) 
			GUI.DrawTexture(new Rect(SW *0.001f , SH*0.165f ,SW* 1f,SH*0.145f),AllClear);
		
		if(chkYouLose) 
			GUI.DrawTexture(new Rect(SW *0.001f , SH*0.165f ,SW* 1f,SH*0.13f),YouLose);
	}
	// Wave 3 starts when enemy PE5 or SE5 reaches zero health; the banner then schedules
	// wave3deactive, which activates level[2] and sets currentwave to 3.
	if (level1PE5health == 0 || level1SE5health == 0 )
		if (!chkwave3 && !isPause){

			GUI.DrawTexture (new Rect(SW *0.1f , SH*0.185f ,SH* 1.5f,SH*0.6f),wave3);
			Invoke ("wave3deactive" , 3);
		}	 
	
	// GetComponentsInChildren skips inactive objects, so an inactive level[2] reports zero. The
	// currentwave check keeps that from counting as all clear. Dead enemies are destroyed 3.55 s
	// after death, so the count drops only then.
	if (level[2].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0  && currentwave== 3 ){
		
		chkAllEnemies = true ;
		Invoke ("Allclear" , 2.5f);
	}
	
	
	// While the dialog is open, time stays frozen and two flags stay at 1. Its buttons replay the
	// scene, go to scene 0, or go to scene 2 after storing "level2unlock" as 1.
	if(drawleveldialog){
		
		PlayerPrefs.SetInt("leadbolt",1);
		PlayerPrefs.SetInt("admobbanner",1);
		Time.timeScale = 0;
		PlayerPrefs.SetInt("radaractivedeactive",1);


		GUI.DrawTexture (new Rect((SW - SW*0.7f)/2 , (SH - SW*0.6f*569/835)/2 ,SW* 0.7f,SW*0.6f *569/835),levelCleared);
			
		if(GUI.Button(new Rect(SW * 0.365f , (SH*0.28f) , SH * 0.4f , (SH*0.700f *107/438)),"" ,guiSkin.customStyles[24] )){
			
			PlayerPrefs.SetInt("radaractivedeactive",0);
			Time.timeScale = 1;
			PlayerPrefs.SetInt("admobbanner" , 0);
			PlayerPrefs.SetInt("leadbolt",0);
			Application.LoadLevel(Application.loadedLevel);
			
			if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		}
		
		if(GUI.Button(new Rect(SW * 0.365f , (SH*0.440f) , SH * 0.4f , (SH*0.700f *107/438)),"" ,guiSkin.customStyles[2] )){
			
			Application.LoadLevel(0);
			Time.timeScale = 1;
			StartCoroutine(Load());
			isPause = false;
			PlayerPrefs.SetInt("radaractivedeactive",0);
			PlayerPrefs.SetInt("admobbanner" , 0);
			PlayerPrefs.SetInt("leadbolt",0);
			levelselection.chktext = true ;
			levelselection.chktext2 = true ;
			levelselection.chktext3 = true ;
			
			if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		}
		
		if(GUI.Button(new Rect(SW * 0.365f , (SH*0.610f) , SH * 0.4f , (SH*0.700f *89/426)),"" ,guiSkin.customStyles[25] )){
			PlayerPrefs.SetInt("radaractivedeactive",0);
			PlayerPrefs.SetInt("admobbanner",0);
			Time.timeScale = 1;
			Application.LoadLevel(2);
			PlayerPrefs.SetInt("level2unlock",1);
			
			if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		}
		
	}
	// Wave 2 starts when exactly one CapsuleCollider remains under level[0] and either PE2 or SE4
	// has died, and only while the player is alive.
	if( level[0].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 1 ){
		
		if ( level1PE2health == 0 || level1SE4health == 0)
			if (!(PlayerProperties.playerHealth <= 0) && !isPause && !chkwave2 && !isPause){
				GUI.DrawTexture (new Rect(SW *0.1f , SH*0.185f ,SH* 1.5f,SH*0.6f),wave2);
				Invoke ("wave2deactive" , 3);
			}
	}
	
}
/// <summary>
/// Switches from the you-lose banner to the game-over dialog; OnGUI queues this 2.5 s after health
/// reaches zero.
/// </summary>
public virtual void YouLosed(){

	chkYouLose =false ;
	missionfailed = true ;
}
/// <summary>
/// Queued by OnGUI once the last wave's colliders are gone; it swaps the all-clear banner for the
/// level-cleared dialog.
/// </summary>
public virtual void Allclear(){
	
	drawleveldialog = true ;
	chkAllEnemies = false ;
}
/// <summary>
/// Each call takes 0.225 from playerHealth while any of the fifteen enemies has health above zero.
/// Once every counter is at zero, it only hides playerDamage.
/// </summary>
public virtual void playerbloodtex(){
	
	
	if (    level1SE1health >0 || level1SE2health >0 || level1SE3health >0 || level1SE4health >0 || level1SE5health >0 || level1SE6health >0 || level1SE7health >0 || level1PE1health >0 || level1PE2health >0 || level1PE3health >0 || level1PE4health >0 || level1PE5health >0 || level1PE6health >0 || level1PE7health >0 || level1PE8health >0 ){
		if (! isPause ){
		 playerDamage.SetActive(true);
		 PlayerProperties.playerHealth -= 0.225f;
		}
	}
	
	else playerDamage.SetActive(false);
}
/// <summary>
/// Sets the same flag as Allclear, so the next OnGUI pass opens the level-cleared dialog.
/// </summary>
public virtual void leveldialogtiming(){
	
	drawleveldialog = true ;
	
}
/// <summary>
/// Ends the wave-1 banner and starts the kill-all-enemies banner in the same step.
/// </summary>
public virtual void wave1deactive(){
	
	chkwave1 = true ;
	chkkillallenemies = true ;
	
}
/// <summary>
/// Activates the second group under level and moves currentwave to 2; OnGUI's wave-2 check no
/// longer draws once chkwave2 is set.
/// </summary>
public virtual void wave2deactive(){ 
	
	chkwave2 = true ;
	
	level[1].SetActive(true);
	currentwave=2 ;
}
/// <summary>
/// Activates level[2], so its enemies start counting toward all clear, and sets currentwave to 3,
/// which enables that check.
/// </summary>
public virtual void wave3deactive(){ 
	
	chkwave3 = true ;
	
	level[2].SetActive(true);
	currentwave= 3 ;
}
/// <summary>
/// Sets chktimestart and hides the kill-all-enemies banner.
/// </summary>
public virtual void killenemiesdeactive(){ 
	
	chktimestart = true ;
	chkkillallenemies = false ;
	
}
/// <summary>
/// Hides the timer for half a second, then timerunblinking shows it again; calling this repeatedly
/// makes the timer blink.
/// </summary>
public virtual void timerblinking(){ 
	
	timeblink = false ; 
	Invoke ("timerunblinking" , 0.5f);
	
}
public virtual void timerunblinking(){ 
	
	timeblink = true;
}
/// <summary>
/// Called on every OnGUI pass while paused, so time, the touch pad and the flags are reapplied each
/// pass until one of the three buttons clears isPause.
/// </summary>
public virtual void DrawPauseDialog(){
	
	PlayerPrefs.SetInt("chartboost",1);
	touchPad.SetActive(false);
	PlayerPrefs.SetInt("radaractivedeactive",1);
	Time.timeScale = 0;
	PlayerPrefs.SetInt("admobbanner",1);
	
	GUI.DrawTexture (new Rect((SW - SW*0.7f)/2 , (SH - SW*0.6f*569/835)/2 ,SW* 0.7f,SW*0.6f *569/835),pause);
		

	
	// Resume re-enables the touch pad that this method turns off and returns the flags to 0.
	if(GUI.Button(new Rect(SW * 0.365f , (SH*0.28f) , SH * 0.4f , (SH*0.700f *107/438)),"" ,guiSkin.customStyles[3] )){
		
		isPause = false ;
		
		Time.timeScale =1 ;
		PlayerPrefs.SetInt("radaractivedeactive",0);
		PlayerPrefs.SetInt("admobbanner",0);
		PlayerPrefs.SetInt("chartboost",0);
		touchPad.SetActive(true);
		
		if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
	}

	
	// Restart reloads the current scene after restoring timeScale, because the new scene would
	// otherwise start frozen.
	if(GUI.Button(new Rect(SW * 0.365f , SH*0.455f , SH * 0.4f , (SH*0.700f *89/426)),"" ,guiSkin.customStyles[23] )){
		
		Time.timeScale = 1;
		StartCoroutine(Load());	
		isPause = false ;
		Application.LoadLevel(Application.loadedLevel);
		PlayerPrefs.SetInt("radaractivedeactive",0);
		PlayerPrefs.SetInt("admobbanner",0);
		PlayerPrefs.SetInt("chartboost",0);
		if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
	}
	if(GUI.Button(new Rect(SW * 0.365f , (SH*0.600f) , SH * 0.4f , (SH*0.700f *107/438)),"" ,guiSkin.customStyles[2]  )){
		
		Application.LoadLevel(0);
		Time.timeScale = 1;
		StartCoroutine(Load());
		isPause =false;
		PlayerPrefs.SetInt("radaractivedeactive",0);
		PlayerPrefs.SetInt("admobbanner",0);
		PlayerPrefs.SetInt("chartboost",0);
		levelselection.chktext = true ;
		levelselection.chktext2 = true ;
		levelselection.chktext3 = true ;
		if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
	}

}
/// <summary>
/// Handles zoom state, the scope toggle, the three weapon buttons and touch firing. OnGUI calls it
/// only while no dialog is open.
/// </summary>
public virtual void DrawGamePlayGUI(){
	

	// Uses this object's Camera through the camera property, so the script must sit on a
	// GameObject that has a Camera. WEAPON_GUN zooms to 20 degrees under the scope overlay; the
	// other weapons stay at 40 with the crosshair.
	if (isSnipper){

		counterzoom ++;
		

		
		PlayerPrefs.SetInt("checkzoom",0);
		if(SelWeapon == WEAPON_GUN ){
			
			camera.fieldOfView = 20 ;
			// A square SW wide, centred vertically, so at 1920x1080 it starts at y = (1080 - 1920)
			// / 2 = -420 and overflows the top and bottom.
			GUI.DrawTexture(new Rect(0, (SH-SW)/2, SW, SW), snipper, ScaleMode.ScaleToFit);
		}
		
		else {
			
			
			
			camera.fieldOfView = 40 ;
			
			GUI.DrawTexture( new Rect(SW/2-targetPointer.width/3.7f,SH/2-targetPointer.height/3.4f,targetPointer.width/2, targetPointer.height/ 2),targetPointer);
			
		}
		
	}else {		
		camera.fieldOfView = 40 ;
	}
	
	
	// The scope button exists only for WEAPON_GUN. A press always plays the click, but it toggles
	// zoom only once the reload time has passed.
	if(SelWeapon == WEAPON_GUN && GUI.Button(new Rect(SW -SH * 0.2f , SH * 0.401f , SH * 0.2f, SH*0.2f), texSnipper ,guiSkin.customStyles[5])){
		if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		
		if(Time.time > timeReload){
			
			isSnipper = !isSnipper;
		}
	}
	
	
	
	// Each weapon button sets SelWeapon first, because changeWeapon decides which gun object to
	// show from SelWeapon.
	if(GUI.Button(new Rect(SH * 0.03f ,SH * 0.3f , SH * 0.23f , SH * 0.220f *193 /312),"",guiSkin.customStyles[20])){
		
		SelWeapon = WEAPON_TT ;
		if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		
		changeWeapon()	;
	}
	if(GUI.Button(new Rect(SH * 0.03f ,SH * 0.45f , SH * 0.23f , SH * 0.220f *193 /312),"",guiSkin.customStyles[21])){
		
		SelWeapon = WEAPON_RL;
		if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		
		changeWeapon();
	}
	
	
	if(GUI.Button(new Rect(SH * 0.03f ,SH * 0.6f , SH * 0.23f , SH * 0.220f *193 /312),"",guiSkin.customStyles[19])){
		
		SelWeapon = WEAPON_GUN;
		if ( PlayerPrefs.GetString("SoundOn") == "True") audio.PlayOneShot(buttonClick , 2);
		
		changeWeapon()	;
	}
	
	// OnGUI runs several times per frame, once per event, so this loop can fire more than once a
	// frame. The isPlaying checks below stop a second shot while the first shot's animation still
	// plays.
	for (int i = 0 ; i < Input.touchCount; i++){
		
		if (rectFire.Contains(Input.GetTouch (i).position) && Input.touchCount >0 ){
			
			istexFire = false ; 
			
			// WEAPON_TT fires only with rounds in the magazine, its gun animation idle, and both
			// DtimeReload and maxbulletsTT at or above zero.
			if (SelWeapon == WEAPON_TT &&  DtimeReload >= 0  && DplayerGunBurst > 0 &&  !SPlayerProperties.GunTT.animation.isPlaying  && maxbulletsTT >= 0){
				
				// The final layer is Ignore Raycast, which the default Physics.Raycast mask skips,
				// so checkHit's ray passes through the player's own collider.
				gameObject.layer = 1;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				CameraJerk() ;
			}
			// WEAPON_GUN also waits for timeReload, so it stays locked for the rest of the reload
			// window.
			if (SelWeapon == WEAPON_GUN && Time.time > timeReload && countReload >=  0 && playerGunBurst > 0 && !SPlayerProperties.GunMachine.animation.isPlaying){
				
				gameObject.layer = 1;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				CameraJerk() ;
			}
			// The launcher needs the time set by the last WEAPON_TT shot to have passed, shots
			// left in the load, an idle animation and reloads remaining.
			if(SelWeapon == WEAPON_RL && Time.time > DFireTime && rlGunBurst > 0 && !SPlayerProperties.RL.animation.isPlaying  && counterRL > 0 ){
				
				gameObject.layer = 1;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				CameraJerk() ;
			}
			
			if (!istexFire){
				istexFire = true;
				GUI.Button(new Rect(SW -SH * 0.237f-5 , SH*0.7f-5 , SH * 0.236f , SH*0.236f),"",guiSkin.customStyles[9]);
				
			}
			
			else 
				
				GUI.Button(new Rect(SW -SH * 0.237f-5 , SH*0.7f-5 , SH * 0.236f , SH*0.236f),"",guiSkin.customStyles[9]);
			
		}
		else istexFire = true ;
		
	}
	// Draws the fire button once more after the loop; with no touches, this is the only fire
	// button drawn on the pass.
	if (!istexFire){
		
		istexFire = true;
		GUI.Button(new Rect(SW -SH * 0.237f-5 , SH*0.7f-5 , SH * 0.236f , SH*0.236f),"",guiSkin.customStyles[9]);
		
	} else 
		GUI.Button(new Rect(SW -SH * 0.237f-5 , SH*0.7f-5 , SH * 0.236f , SH*0.236f),"",guiSkin.customStyles[9]);
}
/// <summary>
/// Applies one shot for the selected weapon: plays its animation and sound, updates ammo, calls
/// checkHit to resolve the hit, and calls ReloadWeapon when the magazine is empty.
/// </summary>
public virtual void CameraJerk(){
	
	// The animation and sound play even when the magazine is already empty; only the decrement and
	// the raycast depend on rounds remaining.
	if(SelWeapon == WEAPON_GUN ){
		
		SPlayerProperties.GunMachine.animation.Play("Take 0011")	;
		AudioSource.PlayClipAtPoint(FireSound , transform.position);
		if (playerGunBurst > 0 ) {
			
			playerGunBurst -- ;
			checkHit () ;
		}
		
		// Example: the 30th shot leaves playerGunBurst at 0. If the reload time has passed and the
		// reserve is 90, ReloadWeapon refills to 30 and drops the reserve to 60.
		if(Time.time > timeReload ){
			
			if (playerGunBurst <= 0){
				
				if (countReload >0 ) ReloadWeapon();
				
				
			}
		}
	}
	
	// WEAPON_TT always raycasts, then decrements. The eighth shot empties the magazine and reloads
	// if reserve is left, so 48 reserve allows six refills.
	if(SelWeapon == WEAPON_TT){
		
		SPlayerProperties.GunTT.animation.Play("Take 0010")	;
		DFireTime = (int)(Time.time + 0.5f);
		AudioSource.PlayClipAtPoint( TTFireSound , transform.position);
		checkHit();
		DplayerGunBurst -- ;
		
		if (DplayerGunBurst <= 0 )	{
			
			if( maxbulletsTT > 0) ReloadWeapon();
			
		}
	}
	
	// Launcher trace from Start, with rlGunBurst 3, counterRL 2 and "crl" 0: shots one to three
	// lower rlGunBurst to 0, and the reload sets "crl" to 1, rlGunBurst to 4 and counterRL to 1.
	// Shots four to six lower it to 1, which zeroes counterRL and blocks firing. That is six shots
	// in all.
	if(SelWeapon == WEAPON_RL){
		
		SPlayerProperties.RL.animation.Play("Take 001")	;
		// Only the HUD reads countbulletsRL; three shots take it from 9 to 0 before the empty-load
		// branch sets it back to 9.
		countbulletsRL -=3;
		AudioSource.PlayClipAtPoint( RLFireSound , transform.position);
		if (PlayerPrefs.GetInt("crl")==1){
			
			rlGunBurst -- ;
			if (rlGunBurst <2 ) {
				
				counterRL = 0;
				maxbulletsRL = 0;
			}
			
		}
		if (counterRL > 1 )  rlGunBurst --;
		checkHit();
		
		if (rlGunBurst <= 0 )	{
			
			
			countbulletsRL = 9 ;
			maxbulletsRL = 9 ;
			ReloadWeapon();
			
		}
	}
}
/// <summary>
/// Hides all three gun objects, then shows only the one matching SelWeapon. Only a WEAPON_TT choice
/// is saved to "SelectedGun".
/// </summary>
public virtual void changeWeapon()	{
	
	SPlayerProperties.GunTT.SetActive (false);
	SPlayerProperties.GunMachine.SetActive(false);
	SPlayerProperties.RL.SetActive(false);
	isRL = false ;
	if (SelWeapon == WEAPON_RL){
		
		isRL =true ;
		SPlayerProperties.RL.SetActive(true);
	}
	
	if (SelWeapon == WEAPON_TT){
		PlayerPrefs.SetInt ("SelectedGun", 1); 
		PlayerPrefs.Save () ;
		SPlayerProperties.GunTT.SetActive (true);
	}
	
	if (SelWeapon == WEAPON_GUN) SPlayerProperties.GunMachine.SetActive(true);
	
}
/// <summary>
/// Refills the selected weapon. CameraJerk calls it only when the magazine is empty and reserve or
/// reloads remain.
/// </summary>
public virtual void ReloadWeapon(){

	if(SelWeapon == WEAPON_GUN){
		
		if( PlayerPrefs.GetString("SoundOn") == "True")
			AudioSource.PlayClipAtPoint(ReloadSound , transform.position);
		
		SPlayerProperties.GunMachine.animation.Play("Reload");
		// Example: a reload at Time.time 12.8 sets 16, so the gun stays locked for 3.2 s. The lock
		// varies from 3 to 4 s because of the truncation.
		timeReload = (int)Time.time + 4 ;
		isReloadSec = true;
		countReload -=30;
		playerGunBurst = 30;
	}
	
	// The WEAPON_TT reload takes 8 from the reserve even when fewer than 8 remain.
	if(SelWeapon == WEAPON_TT){
		
		SPlayerProperties.GunTT.animation.Play("Take 001")	;
		DplayerGunBurst = 8 ;
		maxbulletsTT -= 8 ;
		if( PlayerPrefs.GetString("SoundOn") == "True")
			AudioSource.PlayClipAtPoint(ReloadSound , transform.position);
	}
	// Setting "crl" to 1 changes how CameraJerk counts down every launcher load that follows;
	// Start sets it back to 0.
	if(SelWeapon == WEAPON_RL){
		
		PlayerPrefs.SetInt("crl", 1);
		SPlayerProperties.RL.animation.Play("Take 0010")	;
		rlGunBurst = 4 ;
		counterRL--;
		if( PlayerPrefs.GetString("SoundOn") == "True")
			AudioSource.PlayClipAtPoint(ReloadSound , transform.position);
	}
}
public virtual void headshotdisappear(){ }
/// <summary>
/// Casts a ray from the centre of Camera.main's viewport and applies the result by collider tag.
/// Any tagged enemy hit needs an Animation component holding both named clips and a Rigidbody,
/// because a kill uses all three.
/// </summary>
public virtual void checkHit(){
	
	Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
	
	// A miss does nothing: no effect, no sound and no score.
	if (Physics.Raycast(ray, out hit)){
		
		// WEAPON_TT and WEAPON_GUN take one point of enemy health per hit. Starting from 3, the
		// hits bring it to 2, 1 and 0, and each adds 100, so a kill from full is worth 300.
		if (SelWeapon == WEAPON_TT  || SelWeapon == WEAPON_GUN){
			
			Debug.DrawLine (transform.position, hit.point, Color.black);
			string tag = hit.collider.tag;
			
			// Unlike the other enemy tags, this one spawns blood only while health remains, and a
			// hit on it also sets "enemieshealth" and "level1PE1activated".
			if (tag == "level1SE1"){
				
				PlayerPrefs.SetInt("RLscr" , 0);
				PlayerPrefs.SetInt("enemieshealth" , 1);
				
				if ( level1SE1health >= 1){
					
					enemyhitblood  = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
					Destroy(enemyhitblood, 0.5f);
					
					level1SE1health --;
					if(level1SE1health == 2) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						PlayerPrefs.SetInt("level1PE1activated", 1 );
					}
					if(level1SE1health == 1) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					// On death, the dying animation plays on layer 4 and the body is frozen in
					// place. The GameObject lasts another 3.55 s, so its collider can still take
					// hits in that time.
					if (level1SE1health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1SE2"){
				
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				if (level1SE2health >= 1){
					
					
					
					level1SE2health -- ;
					
					if( level1SE2health == 2) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
					if(level1SE2health == 1) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1SE2health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
				}
				
			}
			else if (tag == "level1SE3"){
				
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				if (level1SE3health >= 1){
					
					level1SE3health -- ;
					
					if( level1SE3health == 2) {
						
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if(level1SE3health == 1) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1SE3health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
				}
				
			}
			else if (tag == "level1SE4"){
				
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				if (level1SE4health >= 1){
					
					level1SE4health -- ;
					if( level1SE4health == 2) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1SE4health == 1) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if (level1SE4health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
				}
				
			}
			else if (tag == "level1SE5"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				if (level1SE5health >= 1){
					
					level1SE5health -- ;
					if( level1SE5health == 2) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1SE5health == 1) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if (level1SE5health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
				}
				
			}
			else if (tag == "level1SE6"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				if (level1SE6health >= 1){
					
					level1SE6health -- ;
					
					
					if( level1SE6health == 2) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1SE6health == 1) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if (level1SE6health == 0 ) {
						
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1SE7"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				if (level1SE7health >= 1){
					
					
					level1SE7health -- ;
					
					if( level1SE7health == 2) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if(level1SE7health == 1) {
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1SE7health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
				}
				
			}
			
			else if (tag == "level1PE1"){
				// For the PE enemies, each hit also stores the new health under the enemy's tag
				// name in PlayerPrefs, as 2, 1 or 0.
				PlayerPrefs.SetInt("enemieshealthh" , 2);
				PlayerPrefs.SetInt("RLscr" , 0);
				
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				
				if (level1PE1health >= 1){
					
					level1PE1health -- ;
					
					if( level1PE1health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE1" , 3);
					}
					if( level1PE1health == 2) {
						
						PlayerPrefs.SetInt("level1PE1" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1PE1health == 1) {
						
						PlayerPrefs.SetInt("level1PE1" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1PE1health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE1" , 0);
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
				}
				
			}
			else if (tag == "level1PE2"){
				
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				
				if (level1PE2health >= 1){
					
					
					
					level1PE2health -- ;
					if( level1PE2health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE2" , 3);
					}
					if( level1PE2health == 2) {
						
						PlayerPrefs.SetInt("level1PE2" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1PE2health == 1) {
						
						PlayerPrefs.SetInt("level1PE2" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1PE2health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE2" , 0);
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
				}
				
			}
			else if (tag == "level1PE3"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				
				if (level1PE3health >= 1){
					
					level1PE3health -- ;
					if( level1PE3health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE3" , 3);
					}
					if( level1PE3health == 2) {
						
						PlayerPrefs.SetInt("level1PE3" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1PE3health == 1) {
						
						PlayerPrefs.SetInt("level1PE3" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1PE3health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE3" , 0);
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
				}
				
			}
			else if (tag == "level1PE4"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				
				if (level1PE4health >= 1){
					level1PE4health -- ;
					if( level1PE4health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE4" , 3);
					}
					
					if( level1PE4health == 2) {
						
						PlayerPrefs.SetInt("level1PE4" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1PE4health == 1) {
						
						PlayerPrefs.SetInt("level1PE4" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if (level1PE4health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE4" , 0);
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1PE5"){
				
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				
				if (level1PE5health >= 1){
					
					
					
					level1PE5health -- ;
					if( level1PE5health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE5" , 3);
					}
					if( level1PE5health == 2) {
						
						PlayerPrefs.SetInt("level1PE5" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1PE5health == 1) {
						
						PlayerPrefs.SetInt("level1PE5" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1PE5health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE5" , 0);
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1PE6"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				
				if (level1PE6health >= 1){
					
					
					
					level1PE6health -- ;
					if( level1PE6health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE6" , 3);
					}
					if( level1PE6health == 2) {
						
						PlayerPrefs.SetInt("level1PE6" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1PE6health == 1) {
						
						PlayerPrefs.SetInt("level1PE6" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1PE6health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE6" , 0);
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			
			else if (tag == "level1PE7"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				
				if (level1PE7health >= 1){
					
					
					
					level1PE7health -- ;
					if( level1PE7health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE7" , 3);
					}
					if( level1PE7health == 2) {
						
						PlayerPrefs.SetInt("level1PE7" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					if(level1PE7health == 1) {
						
						PlayerPrefs.SetInt("level1PE7" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1PE7health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE7" , 0);
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			
			else if (tag == "level1PE8"){
				PlayerPrefs.SetInt("RLscr" , 0);
				
				enemyhitblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				if (level1PE8health >= 1){
					
					
					
					level1PE8health -- ;
					if( level1PE8health == 3 ) {
						
						PlayerPrefs.SetInt("level1PE8" , 3);
					}
					if( level1PE8health == 2) {
						
						PlayerPrefs.SetInt("level1PE8" , 2);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if(level1PE8health == 1) {
						
						PlayerPrefs.SetInt("level1PE8" , 1);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					if (level1PE8health == 0 ) {
						
						PlayerPrefs.SetInt("level1PE8" , 0);
						
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 100;
						
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			
			else if (tag == "Metal"){
				
				
				
				// Surface hits spawn an impact effect, destroyed after 1 s on metal and 0.7 s on
				// concrete or buildings, and play a sound when sound is on.
				GameObject	myGameObjectClone = 	(GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
				Destroy(myGameObjectClone, 1);
				
				if ( PlayerPrefs.GetString("SoundOn") == "True") 
					AudioSource.PlayClipAtPoint(metalSound , transform.position);
				
			}
			
			
			
			
			else if (tag == "Concrete"){
				
				GameObject	myGameObjectClone = 	(GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
				Destroy(myGameObjectClone, 0.7f);
				
				
				if ( PlayerPrefs.GetString("SoundOn") == "True") 
					AudioSource.PlayClipAtPoint(concreteSound , transform.position);
			}
			else if (tag == "Building"){
				
				
				
				GameObject	myGameObjectClone = 	(GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
				Destroy(myGameObjectClone, 0.7f);
				if ( PlayerPrefs.GetString("SoundOn") == "True") 
					AudioSource.PlayClipAtPoint(concreteSound , transform.position);
			}
			
		}
		
		// Launcher hits kill outright: health is set to 1 and then decremented to 0, so the death
		// branch always runs and adds 300.
		if ( SelWeapon == WEAPON_RL){
			
			Debug.DrawLine (transform.position, hit.point, Color.red);
			string tag = hit.collider.tag;
			
			
			if (tag == "level1SE1"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1SE1health = 1 ;
				// "RLscr" is 1 after a launcher hit on an enemy and 0 after a gun hit on one, so
				// it records which weapon hit last.
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1SE1health >= 1){
					
					level1SE1health -- ;
					if (level1SE1health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						RLScore = true ;
						PlayerPrefs.SetInt("scr" , score);
						
						
						
						// A launcher kill of SE1 also stores "level1PE1activated" as 1, which is
						// the same flag a first gun hit on SE1 sets.
						PlayerPrefs.SetInt ("level1PE1activated", 1);
					}
					
				}
				
			}
			else if (tag == "level1SE2"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1SE2health = 1 ;
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1SE2health >= 1){
					
					level1SE2health -- ;
					if (level1SE2health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						RLScore = true ;
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1SE3"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1SE3health = 1 ;
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1SE3health >= 1){
					
					level1SE3health -- ;
					if (level1SE3health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						RLScore = true ;
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1SE4"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1SE4health = 1 ;
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1SE4health >= 1){
					
					level1SE4health -- ;
					if (level1SE4health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						RLScore = true ;
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			
			else if (tag == "level1SE5"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1SE5health = 1 ;
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1SE5health >= 1){
					
					level1SE5health -- ;
					if (level1SE5health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						RLScore = true ;
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1SE6"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1SE6health = 1 ;
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1SE6health >= 1){
					
					level1SE6health -- ;
					if (level1SE6health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						RLScore = true ;
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			else if (tag == "level1SE7"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1SE7health = 1 ;
				if ( level1SE7health >= 1){
					
					level1SE7health -- ;
					if (level1SE7health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						RLScore = true ;
						PlayerPrefs.SetInt("scr" , score);
						
					}
					
				}
				
			}
			
			else if (tag == "level1PE1"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1PE1health = 1 ;
				// The launcher stores 0 for the PE enemy's saved health before the kill; it writes
				// the PlayerPrefs value first, then the field.
				PlayerPrefs.SetInt("level1PE1" , 0 );
				PlayerPrefs.SetInt("RLscr" , 1);
				
				
				if ( level1PE1health >= 1){
					
					level1PE1health -- ;
					if (level1PE1health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
					
				}
				
			}
			else if (tag == "level1PE2"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1PE2health = 1 ;
				PlayerPrefs.SetInt("level1PE2" , 0);
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1PE2health >= 1){
					
					level1PE2health -- ;
					if (level1PE2health == 0  ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
				}
				
			}
			else if (tag == "level1PE3"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1PE3health = 1 ;
				PlayerPrefs.SetInt("level1PE3" , 0);
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1PE3health >= 1){
					
					level1PE3health -- ;
					if (level1PE3health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
				}
				
			}
			else if (tag == "level1PE4"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1PE4health = 1 ;
				PlayerPrefs.SetInt("level1PE4" , 0);
				PlayerPrefs.SetInt("RLscr" , 1);
				
				if ( level1PE4health >= 1){
					
					level1PE4health -- ;
					if (level1PE4health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
				}
				
			}
			
			else if (tag == "level1PE5"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1PE5health = 1 ;
				PlayerPrefs.SetInt("level1PE5" , 0);
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1PE5health >= 1){
					
					level1PE5health -- ;
					if (level1PE5health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
					
				}
				
			}
			else if (tag == "level1PE6"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				level1PE6health = 1 ;
				PlayerPrefs.SetInt("level1PE6" , 0);
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1PE6health >= 1){
					
					level1PE6health -- ;
					if (level1PE6health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
				}
				
			}
			
			else if (tag == "level1PE7"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1PE7health = 1 ;
				PlayerPrefs.SetInt("level1PE7" , 0);
				PlayerPrefs.SetInt("RLscr" , 1);
				
				if ( level1PE7health >= 1){
					
					level1PE7health -- ;
					if (level1PE7health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
				}
				
			}
			
			else if (tag == "level1PE8"){
				
				enemyhitblood = 	(GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy(enemyhitblood, 0.5f);
				
				level1PE8health = 1 ;
				PlayerPrefs.SetInt("level1PE8" , 0);
				PlayerPrefs.SetInt("RLscr" , 1);
				if ( level1PE8health >= 1){
					
					level1PE8health -- ;
					if (level1PE8health == 0 ) {
						hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
						hit.collider.animation["Daying_on_back"].speed = 0.4f;
						hit.collider.gameObject.animation.Play("Daying_on_belt");
						hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						Destroy(hit.collider.gameObject, 3.55f);
						score += 300;
						
						PlayerPrefs.SetInt("scr" , score);
					}
				}
				
			}
			
			else if (tag == "Building"){
				
				
				GameObject	myGameObjectClone = 	(GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
				Destroy(myGameObjectClone, 0.7f);
				
				if ( PlayerPrefs.GetString("SoundOn") == "True") 
					AudioSource.PlayClipAtPoint(concreteSound , transform.position);
			}
			
			
			else if (tag == "Metal"){
				
				
				GameObject	myGameObjectClone = 	(GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
				Destroy(myGameObjectClone, 1);
				
				
				if ( PlayerPrefs.GetString("SoundOn") == "True") 
					AudioSource.PlayClipAtPoint(metalSound , transform.position);
				
			}
			
			
			
			
			else if (tag == "Concrete"){
				
				GameObject	myGameObjectClone = 	(GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
				Destroy(myGameObjectClone, 0.7f);
				
				
				if ( PlayerPrefs.GetString("SoundOn") == "True") 
					AudioSource.PlayClipAtPoint(concreteSound , transform.position);
			}
			
		}
		
	}
	
}
public virtual void RLScoreReset(){
	
	
	
	
}
/// <summary>
/// Plays a clip from a temporary GameObject at the given position, destroyed after the clip's
/// length. It also plays the clip once on this object's own AudioSource at volume 2. The returned
/// source stops existing once that length has passed.
/// </summary>
public virtual AudioSource PlayAudioClip(AudioClip	clip , Vector3 position , float volume , float distance ) {
	
	
	
	GameObject go = new GameObject ("One shot audio");
	
	go.transform.position = position;
	
	AudioSource source = (AudioSource)go.AddComponent (typeof(AudioSource));
	
	source.clip = clip;
	
	source.volume = volume;
	
	source.minDistance = distance;
	source.Play ();
	
	audio.PlayOneShot(clip , 2);
	
	Destroy (go, clip.length);

	return source;
	
}
/// <summary>
/// Starts the large handheld activity indicator, then yields for a zero-second wait, which resumes
/// the coroutine one frame later.
/// </summary>
public virtual IEnumerator Load() {
	
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(0);
}
}
