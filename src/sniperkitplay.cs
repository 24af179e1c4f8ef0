/*
 * Draws the in-game HUD and the pause and game-over screens with immediate-mode GUI. The screens
 * are driven by the static PlayerProperties.playerHealth and the shared static isPaused flag. The
 * score comes from the PlayerPrefs key "scr", and the best score is kept under "bestScore".
 * Gameplay is frozen by setting Time.timeScale to 0 while paused or dead. Every button that leaves
 * those states sets it back to 1 before reloading a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sniperkitplay : MonoBehaviour {
	
		
		
	/// <summary>
	/// Read once when the component is created, so the layout does not follow later resolution
	/// changes.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;
	
	public Texture clockBG;
	public Texture clockFG;
	public Texture texPaused;
	public Texture texBG;
	public Texture gameOver;
	public Texture texFire;
	
	public Texture snipper;
	
	public Texture pause;
	
	int btnHealthX;
	int btnHealthY;
	int btnHealthWidth;
	int btnHealthHeight;
	
	private int bestScore;
	public PlayerProperties SPlayerProperties;
	
	public GUISkin guiSkin;
	
	public bool isDeathAds = true;
	
	public AudioClip buttonClick;
	
	[System.NonSerialized]
	public static bool isPaused;
	[System.NonSerialized]
	public static int score;
	
	public float clockFGMaxWidth;
	public float currentHealth;
	
	public void Start()
	{
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		
		// Sizes come from screen height and are truncated by the int cast; with SH = 720 they give
		// width 360, height 30, X 122 and Y 46.
		btnHealthWidth = (int)(SH *0.5f);
		btnHealthHeight = (int)(SH *0.043f);
		btnHealthX = (int)(SH *0.17f);
		btnHealthY = (int)(SH *0.065f);
		Time.timeScale = 1;
		bestScore = PlayerPrefs.GetInt("bestScore");
	}
	
	public void Update()
	{
		
	}
	
	
	public void OnGUI()
	{
		GUI.skin = guiSkin; 
	
	
		float healthbarWidth;
		// At exactly 1000 health the bar uses currentHealth on a 100 scale; otherwise health is
		// scaled by 1000. With width 360, health 500 gives 500/1000*360/1.23 ≈ 146.3, and full
		// health gives ≈ 292.7 either way.
		if (PlayerProperties.playerHealth == 1000)
		{
			healthbarWidth = currentHealth/100*btnHealthWidth/1.23f;
		}
		else
		{
			currentHealth = PlayerProperties.playerHealth;
			healthbarWidth = currentHealth/1000*btnHealthWidth/1.23f;
		}

		if(isPaused == true )
		{
			// The pause dialog shows, and time freezes, only while alive.
			if(PlayerProperties.playerHealth > 0)
			{
			Time.timeScale = 0;
			DrawPauseDialog();
			}
		}
		
		// Runs on every GUI pass while dead, so time stays frozen until a button reloads a scene.
		if(PlayerProperties.playerHealth <=0)
		{
			
			Time.timeScale = 0;
			if(isDeathAds == true)
			{
				isDeathAds = false;
			}
			
			
			// The live score is compared with bestScore as loaded in Start or last raised here,
			// and is saved only when it is higher.
			if(PlayerPrefs.GetInt("scr")>bestScore)
			{
				bestScore = PlayerPrefs.GetInt("scr");
				PlayerPrefs.SetInt("bestScore",bestScore);
				PlayerPrefs.Save();
			}	
			
			
			GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
			
			GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SH*0.6f)/2,SW*0.7f,SH*0.6f),gameOver);
			
			// Time scale is restored and "scr" is cleared before the current level reloads, so the
			// next run starts unfrozen at zero.
			if (GUI.Button(new Rect(SW*0.24f,SH*0.55f,SH*0.4f, SH*0.15f),"",guiSkin.customStyles[1]))   //replay button
			{
				Time.timeScale = 1;
				
				if (PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick,2);  
					
				StartCoroutine(Load());
				
				isPaused = false;
				PlayerPrefs.SetInt("scr",0);
					Application.LoadLevel(Application.loadedLevel);
			}
			
			// Same as replay, but loads scene index 1 instead.
			if (GUI.Button(new Rect(SW*0.53f,SH*0.55f,SH*0.4f, SH*0.15f),"",guiSkin.customStyles[2])) //Menu button
			{
				Time.timeScale = 1;
				
				if (PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick,2);  
					StartCoroutine(Load());
				
				isPaused = false;
				PlayerPrefs.SetInt("scr",0);
				
				
				
					Application.LoadLevel(1);
						
				
				
					
			}
			
	
		}	
		
		// Only pausing hides the HUD, so it is also drawn over the game-over screen.
		if(!isPaused)
		{
				GUI.DrawTexture(new Rect(SW-SH*0.237f-5,SH*0.701f-5,SH*0.236f,SH*0.236f),texFire);
				
				GUI.DrawTexture(new Rect(SW-SH*0.20f,SH*0.401f,SH*0.20f,SH*0.20f),snipper);
		
				GUI.DrawTexture(new Rect(SH*0.228f,btnHealthY+btnHealthY*0.82f,healthbarWidth,btnHealthHeight-btnHealthHeight*2),clockFG);
			
				GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth*0.98f,btnHealthHeight+Screen.height*0.022f),clockBG);
			
					
					// Labels read PlayerPrefs on every pass; the static score field is not used
					// here.
					GUI.Label(new Rect(SH*0.030f,SH*0.16f,SH*0.30f,SH*0.30f),"Score : " + PlayerPrefs.GetInt("scr") ,guiSkin.customStyles[5]);
					GUI.Label(new Rect(SH*0.030f,SH*0.21f,SH*0.30f,SH*0.30f),"Best   : " + PlayerPrefs.GetInt("bestScore") ,guiSkin.customStyles[5]);
					
					
					
					}
				
				
				
				
					// The button exists only while alive. Pausing just sets the flag; the pause
					// branch zeroes the time scale on the next pass, while unpausing restores it
					// here.
					if(PlayerProperties.playerHealth > 0)
					if (GUI.Button(new Rect(SW*0.01f,SH*0.015f,SH*0.140f,SH*0.140f),texPaused,guiSkin.customStyles[5])) // pause button
					{
						if(isPaused == false)
						isPaused = true;
						else if (isPaused == true)
						{
						isPaused = false;
						Time.timeScale = 1;
						}
					}
					
					
					// Escape only pauses and never toggles. When dead, this hides the HUD without
					// showing the pause dialog.
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						isPaused = true;
					}
					
	}
	
	/// <summary>
	/// Called on every GUI pass while paused and alive. It edits the assigned skin object itself,
	/// so slider sizes and the font size of custom style 0 stay changed for anything else using
	/// that skin.
	/// </summary>
	public void DrawPauseDialog()
	{
		
				guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
				guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
				
				guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
				guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
				
				GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
				
				guiSkin.customStyles[0].fontSize = Screen.width/10;
				
					
					//pause image dialog
					GUI.DrawTexture(new Rect((SW-SW*0.8f)/2,(SH-SH*0.65f)/2,SW*0.8f,SH*0.65f),pause);
					
	
					//pause dialog continue button
					if (GUI.Button(new Rect(SW*0.13f,SH*0.525f,SH*0.40f,SH*0.18f),"",guiSkin.customStyles[3]) )  
					{
						if (PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);  
					
						// Resumes without touching the score.
						isPaused = false;
						Time.timeScale = 1;
					}
					
					//pause dialog restart button
					if (GUI.Button(new Rect(SW*0.382f,SH*0.525f,SH*0.40f,SH*0.18f),"",guiSkin.customStyles[1]))
					{
						Time.timeScale = 1;
						
						if (PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);  
							// Restart mirrors the game-over replay button.
							StartCoroutine(Load());
						
						isPaused = false;
						PlayerPrefs.SetInt("scr",0);
						
							Application.LoadLevel(Application.loadedLevel);
					}
					
					//pause dialog home button
					if (GUI.Button(new Rect(SW*0.633f,SH*0.525f,SH*0.40f,SH*0.18f),"",guiSkin.customStyles[2]))
					{
						Time.timeScale = 1;
						
						if (PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);  
					
					StartCoroutine(Load());
						
						isPaused = false;
						PlayerPrefs.SetInt("scr",0);
						
							
							// Home mirrors the game-over menu button.
							Application.LoadLevel(1);
					}
					
					
	
	}
	
	/// <summary>
	/// Started just before a scene load; it configures and starts the handheld activity indicator,
	/// then yields once.
	/// </summary>
	public IEnumerator Load()
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.DontShow);
						
					 Handheld.StartActivityIndicator();
				
						yield return new WaitForSeconds(0);
						
	}

}
