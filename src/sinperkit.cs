/*
 * Runs one level's play screen: Update starts waves and drains health, and OnGUI draws the health
 * bar, score, fire and pause buttons and the lose, pause and mission-clear dialogs. Waves advance
 * through bool flags set by delayed Invoke calls, with waves 2 and 3 gated on AS_Bullet's static
 * enemy counters reaching 0. State is shared through statics in AS_Bullet, PatrolBehavior1/2 and
 * PlayerProperties.playerHealth, and through PlayerPrefs keys. Every restart or menu button writes
 * the same resets, because the static counters outlive a scene load and must start again at 3.
 */
using UnityEngine;

public class sinperkit : MonoBehaviour 
{
		public static int score = 0;
		public Texture clockBG;
		public Texture clockFG;
		public Texture gameOver;
		public Texture texFire;
		public Texture snipper;
		public Texture pause;
		public Texture texPaused;
		public Texture missionCleared;
		float btnHealthX;
		float btnHealthY;
		float btnHealthWidth;
		float btnHealthHeight;
		float clockFGMaxWidth;
		float currentHealth;
		int bestScore;
		public static bool isPaused;
		public GUISkin guiSkin;
		public GUIText gtWave;
		public GUIText gtWave2text;
		public GUIText gtWave3text;
		public  GameObject model;
		public GameObject[] enemiesCollection;
		public Texture twave1;
		public Texture twave2;
		public Texture twave3;
		public Texture killAllEnemies;
		public Texture YouLose;
		public Texture AllClear;
		bool chkwave1 ;
		bool chkwave1of2 ;
		bool chkwave1of3 ;
		bool chkwave1of4 ;
		bool chkwave2 ;
		bool chkwave3;
		bool chkAllClear ;
		bool chkMissionClear ;
		bool chkKillAllEnemies;
		int time2 ;
		bool timeUp ;
    	public GameObject damageGO;
		public GameObject bullet;
		public Texture cash;
		public AudioClip buttonClick;
		public Texture timerclock;
		string timedisplay ;
		float newBarWidth ;
		bool chkYouLose;
		bool missionfailed ;
		/// <summary>
		/// Screen size is read once when the component is created; rects built from SW and SH keep
		/// that size, while some rects below read Screen directly on each call.
		/// </summary>
		float SW=Screen.width;
    	float SH=Screen.height;
		bool chkwave1active=true;
		bool chkwave2active=true;
		bool chkwave3active=true;
		bool isDeathAds=true;
		bool chkEnemiesKilled=true;
		float time1=150;
		bool timeblink=true;
		bool isLeadbolt=true;
		bool timeblinkstart;
		public GUIText morelevelscoming;
	// Use this for initialization
	void Start () {
		
		// Clears the pref flags and score this level reads, so a reloaded level starts with no
		// damage, a score of 0 and admobbanner at 0.
		PlayerPrefs.SetInt("admobbanner",0);
		timeblinkstart=false;
		timeblink=true;
		PlayerPrefs.SetInt("chkfortext",0);
		chkYouLose = false ;
		missionfailed = false ;
        PlayerPrefs.SetInt("damage",0);
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		// The bar is laid out from screen height only; at SH 720 it is 360 wide, about 31 high, at
		// x 122.4 and y 18.
		btnHealthWidth = SH*0.5f;
		btnHealthHeight = SH*0.043f;
		btnHealthX = SH*0.17f;
		btnHealthY = SH*0.025f;
        // Health is set to 1000 here too, which OnGUI treats as the full-bar case while
        // currentHealth still holds 100.
        PlayerProperties.playerHealth = 1000;
		Time.timeScale=1;
		PlayerPrefs.SetInt ("scr", 0);
		PlayerPrefs.SetString("cubecollider","true");
		bestScore = PlayerPrefs.GetInt("bestScore");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Update schedules activewave1 again every frame until that call runs and clears
		// chkwave1active, so several calls queue in the first second; each one sets the same two
		// flags.
		if(chkwave1active)
		{
			Invoke("activewave1",1);
		}
		// Either pref flag set to 1 drains health and shows the damage overlay; the overlay stays
		// on even while paused.
		if(PlayerPrefs.GetInt("healthless")==1||PlayerPrefs.GetInt("damage")==1){				
               // This drain is per frame, not per second: at 60 fps it removes 19.5 per second, so
               // 1000 health lasts about 51 seconds. It stops while paused.
               if(!isPaused)
               PlayerProperties.playerHealth-=0.325f;
				damageGO.SetActive(true);
			}
			else
			{
				damageGO.SetActive(false);
			}
			
			// Wave 2 starts once these three counters are 0; activewave2 clears chkwave2active,
			// which stops more calls being queued after it runs.
			if(AS_Bullet.staticenemy2power==0&&AS_Bullet.staticenemypower==0&&AS_Bullet.enemypower==0&&chkwave2active)
			{
				
				Invoke("activewave2",3);
				
			}
			// Once these five counters are 0, wave 3 is queued and healthless is cleared each
			// frame, so only the damage flag can still drain health.
			if(AS_Bullet.staticenemy3power==0&&AS_Bullet.staticenemy4power==0&&AS_Bullet.staticenemy5power==0&&AS_Bullet.enemypower2==0&&AS_Bullet.enemypower3==0)
			{
				
				if(chkwave3active)
				{
					Invoke("activewave3",3);
				}
					
				PlayerPrefs.SetInt("healthless",0);
				
			}
            
	}

	void OnGUI () {
		
		GUI.depth = 0;
	    GUI.skin = guiSkin;
		// Example with SH 720, so btnHealthWidth 360: at 1000 the first branch gives
		// 100/100*360/1.5515 ≈ 232 px, and at health 500 the second gives 500/1000*360/1.5515 ≈
		// 116 px.
		if(PlayerProperties.playerHealth==1000)
		{
			newBarWidth = currentHealth/100 * btnHealthWidth/1.5515f;
		}
		else
		{
			currentHealth=PlayerProperties.playerHealth;
			newBarWidth = currentHealth/1000 * btnHealthWidth/1.5515f;
		}
		// Pause only freezes time while the player is alive; a dead player goes on to the lose
		// flow instead.
		if (isPaused)
			 		{
						if(PlayerProperties.playerHealth>0)
						{
							Time.timeScale = 0.0f;
					DrawPauseDialog();
						}
			 		}
			 		// This runs on every OnGUI call while the condition holds, so YouLosed is
			 		// queued many times; the first call, 2.5 s later, sets missionfailed.
			 		if(PlayerProperties.playerHealth<=0||timeUp)
			 		{
					 	chkYouLose=true;
						Invoke("YouLosed",2.5f);	
					}
					if(missionfailed)
					{
						// With timeScale 0, pending Invoke calls run on scaled time and don't fire
						// until a button sets it back to 1.
						Time.timeScale=0;
						PlayerPrefs.SetInt("admobbanner",1);
						if(isDeathAds)
						{
							isDeathAds=false;
						}
						// The score kept in the scr pref is saved as bestScore when it beats the
						// value read at Start or last saved here.
						if(PlayerPrefs.GetInt ("scr")> bestScore)
						{
							bestScore = PlayerPrefs.GetInt ("scr");
							PlayerPrefs.SetInt ("bestScore",bestScore);
							PlayerPrefs.Save();
						}
						// The dialog is centred: at 1280×720 it is 896 wide and 1280*0.6*569/835 ≈
						// 523 high, placed at (192, ≈98).
						GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*569/835)/2,SW*0.7f,SW*0.6f*569/835),gameOver);
						// Restart reloads the current scene; the static AS_Bullet counters and
						// PatrolBehavior flags outlive the load, so they are reset to 3 and false
						// here.
						if (GUI.Button(new Rect(SW*0.365f, SH*0.35f, SH*0.4f, SH*0.15f),"",guiSkin.customStyles[1])) {
							Time.timeScale=1;
							PlayerPrefs.SetInt("admobbanner",0);
							isPaused = false;
							PlayerPrefs.SetInt ("scr", 0);
							Application.LoadLevel (Application.loadedLevel);
							PlayerPrefs.SetInt("activeenemy",0);
							PlayerPrefs.SetInt("enemyhittedd",0);
							PlayerPrefs.SetInt("health",0);					
							PlayerPrefs.SetInt("healthhh", 0);
							AS_Bullet.enemypower=3;
							AS_Bullet.enemypower2=3;
							AS_Bullet.enemypower3=3;
							AS_Bullet.enemypower4=3;
							AS_Bullet.enemypower5=3;
							AS_Bullet.enemypower6=3;
							AS_Bullet.staticenemypower=3;
							AS_Bullet.staticenemy2power=3;
							AS_Bullet.staticenemy3power=3;
							AS_Bullet.staticenemy4power=3;
							AS_Bullet.staticenemy5power=3;
							AS_Bullet.staticenemy6power=3;
							AS_Bullet.staticenemy7power=3;
							AS_Bullet.staticenemy8power=3;
							PatrolBehavior2.nextenemy=false;
							PatrolBehavior1.nextenemy=false;
							missionfailed=false;
							if(PlayerPrefs.GetString("SoundOn")=="True")
							{	
						 	audio.PlayOneShot(buttonClick,2);
							}
						}
						// Menu loads scene 0 with the same resets and also sets chkfortext to 1,
						// which Start of this script sets back to 0.
						if (GUI.Button(new Rect(SW*0.365f, SH*0.55f, SH*0.4f, SH*0.15f),string.Empty,guiSkin.customStyles[2])) {
							Time.timeScale=1;
							PlayerPrefs.SetInt("admobbanner",0);
							PlayerPrefs.SetInt ("scr", 0);
							Application.LoadLevel (0);
							PlayerPrefs.SetInt("activeenemy",0);
							PlayerPrefs.SetInt("enemyhittedd",0);
							PlayerPrefs.SetInt("health",0);
							PlayerPrefs.SetInt("healthhh", 0);
							AS_Bullet.enemypower=3;
							AS_Bullet.enemypower2=3;
							AS_Bullet.enemypower3=3;
							AS_Bullet.enemypower4=3;
							AS_Bullet.enemypower5=3;
							AS_Bullet.enemypower6=3;
							AS_Bullet.staticenemypower=3;
							AS_Bullet.staticenemy2power=3;
							AS_Bullet.staticenemy3power=3;
							AS_Bullet.staticenemy4power=3;
							AS_Bullet.staticenemy5power=3;
							AS_Bullet.staticenemy6power=3;
							AS_Bullet.staticenemy7power=3;
							AS_Bullet.staticenemy8power=3;
							PatrolBehavior2.nextenemy=false;
							PatrolBehavior1.nextenemy=false;
							missionfailed=false;
							PlayerPrefs.SetInt("chkfortext",1);
							
							if(PlayerPrefs.GetString("SoundOn")=="True")
							{	
						 	audio.PlayOneShot(buttonClick,2);
							}
						}
					}
							
					// The lose banner shows only during the 2.5 s before YouLosed sets
					// missionfailed, after which the game-over dialog replaces it.
					if(chkYouLose&&!missionfailed)
					{
			GUI.DrawTexture(new Rect(SW*0.001f,SH*0.165f,SW*1f,SH*0.13f),YouLose);
					}
		 			// The fire button, scope icon, health bar, cash icon and score are drawn only
		 			// while playing: not paused, not failed and health above 0.
		 			if(!isPaused&&!missionfailed&&PlayerProperties.playerHealth>0){
                    if(GUI.Button(new Rect(Screen.width-170,Screen.height-160,SH*0.18f, SH*0.18f),"",guiSkin.customStyles[9]))
					{
						// One bullet from the main camera along its view, passing through the player's own collider.
						GameObject shot=(GameObject)Instantiate(bullet,Camera.main.transform.position,Camera.main.transform.rotation);
						shot.rigidbody.velocity=Camera.main.transform.forward*1000;
						Physics.IgnoreCollision(shot.collider,Camera.main.collider);
						Destroy(shot,2.5f);
					}
					GUI.DrawTexture(new Rect(Screen.width-170,Screen.height-310,Screen.height*0.17f, Screen.height*0.17f),snipper);
					
					GUI.DrawTexture(new Rect(btnHealthX,btnHealthY*0.6f, btnHealthWidth*.98f, btnHealthHeight+Screen.height*0.035f),clockBG);
					if (PlayerProperties.playerHealth >= 0) 
					GUI.DrawTexture(new Rect(SH*0.246475f,btnHealthY+btnHealthY*0.93f, newBarWidth, btnHealthHeight-btnHealthHeight*0.77f ),clockFG);
					GUI.DrawTexture(new Rect(Screen.width*0.445f,Screen.height*0.024f,Screen.width*0.15f , Screen.height*0.13f),cash);
				GUI.Label(new Rect(SH*0.92f, SH*0.057f, SH*0.3f, SH*0.3f), string.Empty+ PlayerPrefs.GetInt("scr"), guiSkin.customStyles[5]);
					
					}	
			
			// Each banner stays up for 3 s; OnGUI can run several times a frame, so its callback
			// is queued many times and the first one clears the flag.
			if(chkwave1&&!isPaused&&!timeUp&&PlayerProperties.playerHealth>0){
				
				GUI.DrawTexture(new Rect(SW*0.1f,SH*0.185f,SH*1.5f,SH*0.6f),twave1);
				Invoke("wave1",3);
			}
			
			if(chkwave2&&!isPaused&&!timeUp&&PlayerProperties.playerHealth>0){
				GUI.DrawTexture(new Rect(SW*0.1f,SH*0.185f,SH*1.5f,SH*0.6f),twave2);
				Invoke("wave2",3);
			}
			if(chkwave3&&!isPaused&&!timeUp&&PlayerProperties.playerHealth>0){
			
				GUI.DrawTexture(new Rect(SW*0.1f,SH*0.185f,SH*1.5f,SH*0.6f),twave3);
				Invoke("wave3",3);
			}
			
			if(PlayerProperties.playerHealth>0&&!timeUp){
			// Pause is offered by the top-left button or the Escape key, only while alive and
			// while time has not run out.
			if (GUI.Button (new Rect (SW*0.01f,SH*0.015f, SH*0.14f, SH*0.14f), string.Empty, guiSkin.customStyles [6])||Input.GetKeyDown(KeyCode.Escape)) {
				if(PlayerPrefs.GetString("SoundOn")=="True")
					{	
				 	audio.PlayOneShot(buttonClick,2);
					}
				isPaused = true;
			} 
			}
			// The kill-all banner is shown once after wave 1; KillAllEnemies clears
			// chkEnemiesKilled, which keeps it from returning.
			if(chkKillAllEnemies&&chkEnemiesKilled&&!isPaused&&!timeUp)
			{
			GUI.DrawTexture(new Rect(SW*0.001f,SH*0.165f,SW*1f,SH*0.13f),killAllEnemies);
			Invoke("KillAllEnemies",2.5f);
			}
			
			// chkAllClear is set by wave3; the level counts as cleared when enemiesCollection[1]
			// has no CapsuleCollider left among its children, and GetComponentsInChildren skips
			// inactive ones by default.
			if(chkAllClear){
				damageGO.SetActive(false);
				if(enemiesCollection[1].GetComponentsInChildren<CapsuleCollider>().Length==0)
				{
					// The all-clear banner shows for 3 s until missionclear sets chkMissionClear,
					// then the dialog below replaces it.
					if(!chkMissionClear)
					{
						GUI.DrawTexture(new Rect(SW*0.001f,SH*0.165f,SW*1f,SH*0.13f),AllClear);
						morelevelscoming.text="MORE LEVELS COMING SOON!";
					}
					Invoke("missionclear",3);
				if(chkMissionClear)
				{
					PlayerPrefs.SetInt("admobbanner",1);
					// isLeadbolt limits the display ad request to once per level load.
					if(isLeadbolt)
					{
						loadDisplayAd();
						isLeadbolt=false;
					}
					GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*569/835)/2,SW*0.7f,SW*0.6f*569/835),missionCleared);
					if (GUI.Button(new Rect(SW*0.365f, SH*0.35f, SH*0.4f, SH*0.15f),"",guiSkin.customStyles[1])) {
						Time.timeScale=1;
						morelevelscoming.text="";
							PlayerPrefs.SetInt("admobbanner",0);
							isPaused = false;
							PlayerPrefs.SetInt ("scr", 0);
							Application.LoadLevel (Application.loadedLevel);
							PlayerPrefs.SetInt("activeenemy",0);
							PlayerPrefs.SetInt("enemyhittedd",0);
							PlayerPrefs.SetInt("health",0);					
							PlayerPrefs.SetInt("healthhh", 0);
							AS_Bullet.enemypower=3;
							AS_Bullet.enemypower2=3;
							AS_Bullet.enemypower3=3;
							AS_Bullet.enemypower4=3;
							AS_Bullet.enemypower5=3;
							AS_Bullet.enemypower6=3;
							AS_Bullet.staticenemypower=3;
							AS_Bullet.staticenemy2power=3;
							AS_Bullet.staticenemy3power=3;
							AS_Bullet.staticenemy4power=3;
							AS_Bullet.staticenemy5power=3;
							AS_Bullet.staticenemy6power=3;
							AS_Bullet.staticenemy7power=3;
							AS_Bullet.staticenemy8power=3;
							PatrolBehavior2.nextenemy=false;
							PatrolBehavior1.nextenemy=false;
							missionfailed=false;
							if(PlayerPrefs.GetString("SoundOn")=="True")
							{	
						 	audio.PlayOneShot(buttonClick,2);
							}
					}
					if (GUI.Button(new Rect(SW*0.365f, SH*0.55f, SH*0.4f, SH*0.15f),"",guiSkin.customStyles[2])) {
						Time.timeScale=1;
						morelevelscoming.text="";
							PlayerPrefs.SetInt("admobbanner",0);
							PlayerPrefs.SetInt ("scr", 0);
							Application.LoadLevel (0);
							PlayerPrefs.SetInt("activeenemy",0);
							PlayerPrefs.SetInt("enemyhittedd",0);
							PlayerPrefs.SetInt("health",0);
							PlayerPrefs.SetInt("healthhh", 0);
							AS_Bullet.enemypower=3;
							AS_Bullet.enemypower2=3;
							AS_Bullet.enemypower3=3;
							AS_Bullet.enemypower4=3;
							AS_Bullet.enemypower5=3;
							AS_Bullet.enemypower6=3;
							AS_Bullet.staticenemypower=3;
							AS_Bullet.staticenemy2power=3;
							AS_Bullet.staticenemy3power=3;
							AS_Bullet.staticenemy4power=3;
							AS_Bullet.staticenemy5power=3;
							AS_Bullet.staticenemy6power=3;
							AS_Bullet.staticenemy7power=3;
							AS_Bullet.staticenemy8power=3;
							PatrolBehavior2.nextenemy=false;
							PatrolBehavior1.nextenemy=false;
							missionfailed=false;
							PlayerPrefs.SetInt("chkfortext",1);
							
						if(PlayerPrefs.GetString("SoundOn")=="True")
							{	
						 	audio.PlayOneShot(buttonClick,2);
							}
					}
				}
				}
			}
	}
	void timerblinking(){
		timeblink=false;
		Invoke("timerunblinking",.5f);
		
	}
	void timerunblinking(){
		timeblink = true;
	}
	/// <summary>
	/// Ends the lose banner and switches OnGUI to the game-over dialog.
	/// </summary>
	void YouLosed()
	{
		chkYouLose=false;
		missionfailed=true;
		
	}
	void missionclear()
	{
		
		chkMissionClear=true;
	}
	/// <summary>
	/// Turns on the wave-1 banner and stops Update from queuing this again.
	/// </summary>
	void activewave1()
	{
		chkwave1=true;
		chkwave1active=false;
	}
	
	/// <summary>
	/// After the banner's 3 s, swaps it for the kill-all prompt.
	/// </summary>
	void wave1()
	{
		chkwave1=false;
		chkKillAllEnemies=true;
	}
	
	void activewave2()
	{
		chkwave2=true;
		chkwave2active=false;
	}
	
	/// <summary>
	/// Wave 2's enemies appear only when its banner ends: model and enemiesCollection[0] are
	/// activated and the enemy4 pref is set.
	/// </summary>
	void wave2()
	{
		PlayerPrefs.SetInt ("enemy4", 1);
		model.SetActive(true);
		enemiesCollection[0].SetActive(true);
		chkwave2=false;
	}
	void activewave3()
	{
		chkwave3=true;
		chkwave3active=false;
	}
	/// <summary>
	/// Needs enemiesCollection to hold at least two entries; activating [1] and setting chkAllClear
	/// starts the cleared check in OnGUI.
	/// </summary>
	void wave3()
	{
		
		enemiesCollection[1].SetActive(true);
		chkAllClear=true;
		PlayerPrefs.SetInt ("enemy6", 1);
		chkwave3=false;
		PlayerPrefs.SetInt ("enemy4", 1);
	}
	
	/// <summary>
	/// The first call clears both flags, and later queued calls find chkEnemiesKilled false and do
	/// nothing.
	/// </summary>
	void KillAllEnemies()
	{
		if(chkEnemiesKilled)
		{
			chkEnemiesKilled=false;
			chkKillAllEnemies=false;
		}
	}
	void onModuleFailedEvent() {
		loadDisplayAd();
	}
	/// <summary>
	/// Sets up AdController for a display ad, caches it and then loads it; called from mission
	/// clear and from onModuleFailedEvent.
	/// </summary>
	void loadDisplayAd() {
		AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
	/// <summary>
	/// Drawn only while isPaused and health is above 0, with timeScale already 0; it resizes the
	/// skin's slider and font to the screen and marks admobbanner 1.
	/// </summary>
	void DrawPauseDialog () {
		
		guiSkin.horizontalSlider.fixedWidth=btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight=btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth=btnHealthWidth*0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight=btnHealthHeight;
		guiSkin.customStyles[0].fontSize = Screen.width/10;
		PlayerPrefs.SetInt("admobbanner",1);
		GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*569/835)/2,SW*0.7f,SW*0.6f*569/835),pause);
		// Resume restores timeScale 1 and clears isPaused, which hides this dialog on the next
		// OnGUI call.
		if (GUI.Button(new Rect(SW*0.365f, SH*0.28f, SH*0.4f, SH*0.18f),"",guiSkin.customStyles[3])) {
			isPaused = false;
			Time.timeScale = 1.0f;
			PlayerPrefs.SetInt("admobbanner",0);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				{	
			 	audio.PlayOneShot(buttonClick,2);
				}
		}
		// Restart and menu below do the same resets as the game-over dialog; the menu one also
		// sets chkfortext to 1.
		if (GUI.Button(new Rect(SW*0.365f, SH*0.455f, SH*0.4f, SH*0.7f*89/426),"",guiSkin.customStyles[23])) {
			Time.timeScale=1;
			PlayerPrefs.SetInt("admobbanner",0);
			isPaused = false;
			PlayerPrefs.SetInt ("scr", 0);
			Application.LoadLevel (Application.loadedLevel);
			PlayerPrefs.SetInt("activeenemy",0);
			PlayerPrefs.SetInt("enemyhittedd",0);
			PlayerPrefs.SetInt("health",0);
			AS_Bullet.enemypower=3;
			AS_Bullet.enemypower2=3;
			AS_Bullet.enemypower3=3;
			AS_Bullet.enemypower4=3;
			AS_Bullet.enemypower5=3;
			AS_Bullet.enemypower6=3;
			AS_Bullet.staticenemypower=3;
			AS_Bullet.staticenemy2power=3;
			AS_Bullet.staticenemy3power=3;
			AS_Bullet.staticenemy4power=3;
			AS_Bullet.staticenemy5power=3;
			AS_Bullet.staticenemy6power=3;
			AS_Bullet.staticenemy7power=3;
			AS_Bullet.staticenemy8power=3;
			PlayerPrefs.SetInt("healthhh", 0);
			PatrolBehavior2.nextenemy=false;
			PatrolBehavior1.nextenemy=false;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				{	
			 	audio.PlayOneShot(buttonClick,2);
				}
		}
		if (GUI.Button(new Rect(SW*0.365f, SH*0.6f, SH*0.4f, SH*0.18f),"",guiSkin.customStyles[2])) {
			Time.timeScale=1;
			PlayerPrefs.SetInt("admobbanner",0);
			isPaused = false;
			PlayerPrefs.SetInt ("scr", 0);
			Application.LoadLevel (0);
			PlayerPrefs.SetInt("activeenemy",0);
			PlayerPrefs.SetInt("enemyhittedd",0);
			PlayerPrefs.SetInt("health",0);
			AS_Bullet.enemypower=3;
			AS_Bullet.enemypower2=3;
			AS_Bullet.enemypower3=3;
			AS_Bullet.enemypower4=3;
			AS_Bullet.enemypower5=3;
			AS_Bullet.enemypower6=3;
			AS_Bullet.staticenemypower=3;
			AS_Bullet.staticenemy2power=3;
			AS_Bullet.staticenemy3power=3;
			AS_Bullet.staticenemy4power=3;
			AS_Bullet.staticenemy5power=3;
			AS_Bullet.staticenemy6power=3;
			AS_Bullet.staticenemy7power=3;
			AS_Bullet.staticenemy8power=3;
			PlayerPrefs.SetInt("healthhh", 0);
			PatrolBehavior2.nextenemy=false;
			PatrolBehavior1.nextenemy=false;
			PlayerPrefs.SetInt("chkfortext",1);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				{	
			 	audio.PlayOneShot(buttonClick,2);
				}
		}
	}
}
