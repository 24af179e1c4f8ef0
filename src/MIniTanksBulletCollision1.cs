/*
 * A bullet that removes itself within one second, and on hitting an object tagged Player, Capsule,
 * MainCamera or TankBody subtracts 5 from the shared player health. It also sets a static flag
 * that makes every live instance draw a full-screen texture in OnGUI.
 */
using System;
using UnityEngine;

[Serializable]
public class MIniTanksBulletCollision1 : MonoBehaviour
{
	[NonSerialized]
	public static bool isDrawBloodTexture;

	public Texture aTexture;

	public AudioClip tankattacksound;

	public PlayerProperties playerObject;

	private float alpha;

	public virtual void Start()
	{
		// Lifetime cap for bullets that hit nothing.
		Destroy(gameObject, 1f);
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		print("minitank bullet is hitting:    " + other.gameObject.tag);
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Capsule" || other.gameObject.tag == "MainCamera" || other.gameObject.tag == "TankBody")
		{
			// Static, so any live bullet's OnGUI draws the texture while the flag is set.
			isDrawBloodTexture = true;
			PlayerProperties.playerHealth -= 5f;
			Invoke("falsify", 0.01f);
			Destroy(gameObject, 0.01f);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (isDrawBloodTexture)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aTexture);
		}
	}

	public virtual void falsify()
	{
		isDrawBloodTexture = false;
	}

	public virtual void Main()
	{
	}
}
