using System;
using UnityEngine;

/// <summary>
/// Runs in edit mode too, so Start and OnGUI also fire in the editor; centerObject must be assigned
/// there as well, or drawBlip throws.
/// </summary>
[Serializable]
[ExecuteInEditMode]
public class Radar : MonoBehaviour
{
	public Texture blip;

	public Texture blipChasing;

	public Texture blipSniper;

	public Texture radarBG;

	public Texture radarBG1;

	public Texture radarBG2;

	public Texture radarBG3;

	public Texture radarBG4;

	public Transform centerObject;

	public float mapScale = 0.3f;

	public int mapSizePercent = 15;

	public bool checkAIscript = true;

	public string enemyTag = "Enemy";

	public string playerTag = "Capsule";

	public radarLocationValues radarLocation = radarLocationValues.bottomLeft;

	private float mapWidth;

	private float mapHeight;

	private Vector2 mapCenter;

	public Vector2 mapCenterCustom;

	private float mapDrawPositionX = 2.5f;

	private float mapDrawPositionY = 1.5f;

	public virtual void Start()
	{
		setMapLocation();
	}

	/// <summary>
	/// Background first, then blips: IMGUI draws in call order, so the blips land on top.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2, mapCenter.y - mapHeight / 2, mapWidth, mapHeight), radarBG);
		DrawBlipsForPlayer();
	}

	public virtual void drawBlip(GameObject go, Texture aTexture)
	{
		Vector3 vector = centerObject.position;
		Vector3 vector2 = go.transform.position;
		Debug.Log("Center position : " + vector + "Extart position : " + vector2);
		float num = Vector3.Distance(vector, vector2);
		float num2 = vector.x - vector2.x;
		float num3 = vector.z - vector2.z;
		// Bearing in degrees (57.29578 is 180/pi), offset by 270 and by the centre object's yaw so
		// the plot turns with it.
		float num4 = Mathf.Atan2(num2, num3) * 57.29578f - 270 - centerObject.eulerAngles.y;
		// Converts polar to a screen offset; 0.0174532924 is pi/180. A target 10 units away at
		// mapScale 0.3 lands 3 pixels from mapCenter.
		float num5 = num * Mathf.Cos(num4 * 0.0174532924f);
		float num6 = num * Mathf.Sin(num4 * 0.0174532924f);
		num5 *= mapScale;
		num6 *= mapScale;
		// Skips targets beyond half the map width in world units: a width of 120 at scale 0.3
		// hides anything past 200 units.
		if (!(num > mapWidth * 0.5f / mapScale))
		{
			// The 6x6 rect's top-left corner sits on the point, so the blip is drawn just below
			// and right of it.
			GUI.DrawTexture(new Rect(mapCenter.x + num5, mapCenter.y + num6, 6, 6), aTexture);
		}
	}

	public virtual void DrawBlipsForSniperEnemy()
	{
		var components = default(GameObject[]);
		// Tags are looked up on every call; an empty result draws nothing.
		components = GameObject.FindGameObjectsWithTag("SniperEnemy");
		int num = 0;
		GameObject[] array = components;
		for (int length = array.Length; num < length; num++)
		{
			GameObject gameObject = array[num];
			var blip = blipSniper;
			drawBlip(gameObject, blip);
		}
	}

	public virtual void DrawBlipsForPlayer()
	{
		var components = default(GameObject[]);
		components = GameObject.FindGameObjectsWithTag("MainCamera");
		int num = 0;
		GameObject[] array = components;
		for (int length = array.Length; num < length; num++)
		{
			GameObject gameObject = array[num];
			var blipChasing = this.blipChasing;
			drawBlip(gameObject, blipChasing);
		}
	}

	public virtual void DrawBlipsForPatrolEnemy()
	{
		var components = default(GameObject[]);
		components = GameObject.FindGameObjectsWithTag("PatrolEnemy");
		int num = 0;
		GameObject[] array = components;
		for (int length = array.Length; num < length; num++)
		{
			GameObject gameObject = array[num];
			var aTexture = blip;
			drawBlip(gameObject, aTexture);
		}
	}

	public virtual void DrawBlipsForStaticEnemyGun()
	{
		var components = default(GameObject[]);
		components = GameObject.FindGameObjectsWithTag("StaticEnemyGun");
		int num = 0;
		GameObject[] array = components;
		for (int length = array.Length; num < length; num++)
		{
			GameObject gameObject = array[num];
			var aTexture = blip;
			drawBlip(gameObject, aTexture);
		}
	}

	public virtual void DrawBlipsForStaticEnemyRifle()
	{
		var components = default(GameObject[]);
		components = GameObject.FindGameObjectsWithTag("StaticEnemyRifle");
		int num = 0;
		GameObject[] array = components;
		for (int length = array.Length; num < length; num++)
		{
			GameObject gameObject = array[num];
			var aTexture = blip;
			drawBlip(gameObject, aTexture);
		}
	}

	public virtual void DrawBlipsForSniperLyingEnemy()
	{
		var components = default(GameObject[]);
		components = GameObject.FindGameObjectsWithTag("SniperLyingEnemy");
		int num = 0;
		GameObject[] array = components;
		for (int length = array.Length; num < length; num++)
		{
			GameObject gameObject = array[num];
			var aTexture = blipSniper;
			drawBlip(gameObject, aTexture);
		}
	}

	public virtual void DrawBlipsForTankBody()
	{
		var components = default(GameObject[]);
		components = GameObject.FindGameObjectsWithTag("TankBody");
		int num = 0;
		GameObject[] array = components;
		for (int length = array.Length; num < length; num++)
		{
			GameObject gameObject = array[num];
			var aTexture = blip;
			drawBlip(gameObject, aTexture);
		}
	}

	/// <summary>
	/// Called only from Start, so a later screen resize or location change keeps the old size and
	/// centre.
	/// </summary>
	public virtual void setMapLocation()
	{
		// Square map sized from screen width: 800 px at 15 percent gives 120 px.
		mapWidth = Screen.width * mapSizePercent / 100f;
		mapHeight = mapWidth;
		if (radarLocation == radarLocationValues.topLeft)
		{
			mapCenter = new Vector2(mapWidth / mapDrawPositionX, mapHeight / mapDrawPositionY);
		}
		else if (radarLocation == radarLocationValues.topCenter)
		{
			mapCenter = new Vector2(Screen.width / 2f, mapHeight / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.topRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / mapDrawPositionX, mapHeight / mapDrawPositionY);
		}
		else if (radarLocation == radarLocationValues.middleLeft)
		{
			mapCenter = new Vector2(mapWidth / mapDrawPositionX, Screen.height / 2f);
		}
		else if (radarLocation == radarLocationValues.middleCenter)
		{
			mapCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
		}
		else if (radarLocation == radarLocationValues.middleRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / mapDrawPositionX, Screen.height / 2f);
		}
		else if (radarLocation == radarLocationValues.bottomLeft)
		{
			// Dividing by mapDrawPositionX (2.5) puts the centre at x = 120 / 2.5 = 48 for a 120
			// px map.
			mapCenter = new Vector2(mapWidth / mapDrawPositionX, Screen.height - mapHeight / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.bottomCenter)
		{
			mapCenter = new Vector2(Screen.width / 2f, Screen.height - mapHeight / mapDrawPositionX);
		}
		else if (radarLocation == radarLocationValues.bottomRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / mapDrawPositionX, Screen.height - mapHeight / mapDrawPositionX);
		}
		else
		{
			// Any other value returns and leaves mapCenter unchanged.
			if (radarLocation != radarLocationValues.custom)
			{
				return;
			}
			mapCenter = mapCenterCustom;
		}
	}

	public virtual void Main()
	{
	}
}
