/*
 * Draws texsniper on every GUI pass as a square flush with the screen's right edge.
 */
using UnityEngine;

[System.Serializable]
public class pfire : MonoBehaviour {
	
	
	public Texture texsniper;
	private float SW;
	private float SH;
	
	public pfire(){
	  SW=Screen.width;
	  SH=Screen.height;
	}
	
	public virtual void Start (){
	
	}
	
	public virtual void Update (){
		
	}
	
	public virtual void OnGUI (){
	
	    // With SH 1000, this is a 200-pixel square at x SW-200, y 401.
	    GUI.DrawTexture(new Rect(SW-(SH*0.2f),(SH*0.401f), SH*0.2f,SH*0.2f), texsniper);

	}
	public virtual void Main (){}
}
