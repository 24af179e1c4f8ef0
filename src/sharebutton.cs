/*
 * Draws one label-less button in the lower left, sized as fractions of the screen, that shares a
 * store page link and plays a click only when the SoundOn preference is the string True.
 */
using UnityEngine;

public class sharebutton : MonoBehaviour {
	public GUISkin Skin;
	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
		{
	GUI.skin=Skin;
		
			if(GUI.Button(new Rect(Screen.width*0.01f,Screen.height*0.665f,Screen.width*0.29f,Screen.height*0.21f),string.Empty,Skin.customStyles[22])){
			SocialNetworks.ShareURL("Delta Shooting Action","https://play.google.com/store/apps/details?id=com.pelletia.delta.shooting.action");
			if(PlayerPrefs.GetString("SoundOn")=="True")
				{
					audio.PlayOneShot(clickSound,2);
				}
		}
			
	}
}
