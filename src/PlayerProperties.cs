/*
 * Keeps the player's starting stats, including the static playerHealth that sinperkit reads and
 * drains, and activates the gun chosen by the stored SelectedGun preference.
 */
using UnityEngine;

public class PlayerProperties : MonoBehaviour 
{
	GUISkin guiSkin;
	public GameObject GunTT;
	public GameObject GunMachine;
	public GameObject RL;
	int playerAmmos;
	int playerArmorPower;
	int playerGernadesHave;
	public static float playerHealth;
	
	// Use this for initialization
	void Start () 
	{
		playerAmmos=30;
		playerArmorPower=0;
		playerGernadesHave=0;
		playerHealth=1000;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			
		}
		else
		{
			print("true");
		}
	}

	void resetPlayerProperties()
	{
		playerAmmos=30;
		playerArmorPower=0;
		playerGernadesHave=0;
		playerHealth=1000;
	}
	

	void savePlayerProperties()
	{
		print ("savePlayerProperties");
	}
	
	public void loadPlayerProperties()
	{

		// 1 shows GunTT; 2 shows GunMachine and hides GunTT; any other value, such as an unset key
		// read as 0, stores 1 and activates nothing on this call.
		if(PlayerPrefs.GetInt("SelectedGun")==1)
		{
	   		
			GunTT.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("SelectedGun")==2)
		{
			
			
		 GunMachine.SetActive(true);
			 GunTT.SetActive(false);
		}
		else
			 
			{
			
			PlayerPrefs.SetInt("SelectedGun",1);
			 PlayerPrefs.Save();
			
		}
	}
}
