using UnityEngine;

/// <summary>
/// The sniper level's bullet. Each enemy has a static counter that starts at 3; a hit on an object
/// whose tag is the counter's name without "power" lowers it by one, down to 0, and scores 100.
/// A static enemy's counter is also stored in the key its StaticEnemyAIgroup script reads.
/// At 0 every object with that tag dies as PlayerFire.checkHit kills a street enemy.
/// sinperkit starts waves 2 and 3 when the counters reach 0 and sets them back to 3 on a restart.
/// </summary>
public class AS_Bullet : MonoBehaviour 
{
	public static int enemypower = 3;
	public static int enemypower2 = 3;
	public static int enemypower3 = 3;
	public static int enemypower4 = 3;
	public static int enemypower5 = 3;
	public static int enemypower6 = 3;
	public static int staticenemypower = 3;
	public static int staticenemy2power = 3;
	public static int staticenemy3power = 3;
	public static int staticenemy4power = 3;
	public static int staticenemy5power = 3;
	public static int staticenemy6power = 3;
	public static int staticenemy7power = 3;
	public static int staticenemy8power = 3;

	// The tag of what this bullet hit.
	string hitTag;

	void OnCollisionEnter (Collision other)
	{
		string tag = other.gameObject.tag;
		hitTag = tag;
		if(tag=="enemy") enemypower = Hit(enemypower, null);
		else if(tag=="enemy2") enemypower2 = Hit(enemypower2, null);
		else if(tag=="enemy3") enemypower3 = Hit(enemypower3, null);
		else if(tag=="enemy4") enemypower4 = Hit(enemypower4, null);
		else if(tag=="enemy5") enemypower5 = Hit(enemypower5, null);
		else if(tag=="enemy6") enemypower6 = Hit(enemypower6, null);
		else if(tag=="staticenemy") staticenemypower = Hit(staticenemypower, "staticenemyminihealthbar");
		else if(tag=="staticenemy2") staticenemy2power = Hit(staticenemy2power, "staticenemyminihealthbar2");
		else if(tag=="staticenemy3") staticenemy3power = Hit(staticenemy3power, "staticenemyminihealthbar3");
		else if(tag=="staticenemy4") staticenemy4power = Hit(staticenemy4power, "staticenemyminihealthbar4");
		else if(tag=="staticenemy5") staticenemy5power = Hit(staticenemy5power, "staticenemyminihealthbar5");
		else if(tag=="staticenemy6") staticenemy6power = Hit(staticenemy6power, "staticenemyminihealthbar6");
		else if(tag=="staticenemy7") staticenemy7power = Hit(staticenemy7power, "staticenemyminihealthbar7");
		else if(tag=="staticenemy8") staticenemy8power = Hit(staticenemy8power, "staticenemyminihealthbar8");
		Destroy(gameObject);
	}

	// Returns the lowered counter; a counter already at 0 stays there and scores nothing.
	int Hit (int power, string healthKey)
	{
		if(power>0)
		{
			power--;
			PlayerPrefs.SetInt("scr", PlayerPrefs.GetInt("scr")+100);
			if(healthKey!=null)
				PlayerPrefs.SetInt(healthKey, power);
			if(power==0)
				foreach(GameObject enemy in GameObject.FindGameObjectsWithTag(hitTag))
				{
					enemy.animation["Daying_on_belt"].layer = 4;
					enemy.animation.Play("Daying_on_belt");
					enemy.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					Destroy(enemy, 3.55f);
				}
		}
		return power;
	}
}
