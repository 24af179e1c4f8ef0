/*
 * Adds no behaviour, since Start, Update and Main are all empty.
 */
using UnityEngine;

[System.Serializable]
public class pprop : MonoBehaviour {

	public virtual void Start (){
	}
	
	public virtual void Update (){
	
	}
	public virtual void Main (){}
}
