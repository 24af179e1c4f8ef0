/*
 * Each frame, switches the assigned MouseLock component on or off from the saved
 * radaractivedeactive preference.
 */
using UnityEngine;

[System.Serializable]
public class mouselockactive : MonoBehaviour {
	
	public MouseLock mouselockactivedeactive;
	
	public virtual void Start (){
	
	}
	
	public virtual void Update (){
	
	    // Any value but 1, including the default 0 for a missing key, enables it.
	    if  (PlayerPrefs.GetInt("radaractivedeactive")==1)
		{
		  mouselockactivedeactive.enabled = false;
		}
	  else
		{
	       mouselockactivedeactive.enabled = true;
	    }
	
	}
	public virtual void Main (){}
}
