/*
 * Counts time down each frame and uses it as the alpha of the GUI tint, drawn with mySkin.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class playerDamagTexture : MonoBehaviour {

	public AudioClip painSound;
	public AudioClip die;
	public GUISkin mySkin;
	private GameObject radar;
	public Texture damageTexture;
	private float time;
	private float alpha;
	
	public virtual void Start (){
	
	alpha = 0;
	
	
	}
	
	public virtual void Update (){
	
	 // Decrements only while time is above zero, so one last step can leave it slightly negative.
	 if(!(time <= 0))
	    time -= Time.deltaTime;
	
	 alpha = time;
	
	}
	
	public virtual void OnGUI (){
	
	   GUI.skin = mySkin;
	
	   GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
	
	}
	public virtual void Main (){}
}
