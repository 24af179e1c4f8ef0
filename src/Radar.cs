/*
 * Draws a square radar in the immediate-mode GUI and plots blips for tagged scene objects around
 * centerObject. Start calls setMapLocation once to store the map's pixel size and centre, and
 * OnGUI reuses those stored values on every GUI pass. Each DrawBlipsFor* method looks up objects
 * by one tag and passes each object with a texture to drawBlip. drawBlip turns the world offset
 * into a rotated, scaled screen offset and skips targets beyond the radar's radius. OnGUI draws
 * the background and then calls DrawBlipsForPlayer.
 */
using System;
using UnityEngine;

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

	/// <summary>
	/// Multiplies world distance into pixels. drawBlip also divides by it to get the cutoff radius
	/// in world units.
	/// </summary>
	public float mapScale = 0.3f;

	/// <summary>
	/// Map width as a percent of screen width. Height is set equal to width, so the radar is
	/// square.
	/// </summary>
	public int mapSizePercent = 15;

	public bool checkAIscript = true;

	public string enemyTag = "Enemy";

	public string playerTag = "Capsule";

	public radarLocationValues radarLocation = radarLocationValues.bottomLeft;

	private float mapWidth;

	private float mapHeight;

	private Vector2 mapCenter;

	public Vector2 mapCenterCustom;

	/// <summary>
	/// Divisors of the map size that set the gap between the radar centre and the screen edges. A
	/// 288 px map divided by 2.5 gives 115.2 px.
	/// </summary>
	private float mapDrawPositionX = 2.5f;

	private float mapDrawPositionY = 1.5f;

	public virtual void Start()
	{
		setMapLocation();
	}

	public virtual void OnGUI()
	{
		// The rect is centred on mapCenter. GUI coordinates start at the top left, with y growing
		// downward.
		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2, mapCenter.y - mapHeight / 2, mapWidth, mapHeight), radarBG);
		DrawBlipsForPlayer();
	}

	public virtual void drawBlip(GameObject go, Texture aTexture)
	{
		Vector3 centerPos = centerObject.position;
		Vector3 targetPos = go.transform.position;
		Debug.Log("Center position : " + centerPos + "Extart position : " + targetPos);
		float dist = Vector3.Distance(centerPos, targetPos);
		float dx = centerPos.x - targetPos.x;
		float dz = centerPos.z - targetPos.z;
		// Bearing in degrees, offset by 270 and by the centre object's yaw so the plot turns with it.
		float bearing = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y;
		// Converts polar to a screen offset. A target 10 units away at mapScale 0.3 lands 3 pixels
		// from mapCenter.
		float blipX = dist * Mathf.Cos(bearing * Mathf.Deg2Rad);
		float blipY = dist * Mathf.Sin(bearing * Mathf.Deg2Rad);
		blipX *= mapScale;
		blipY *= mapScale;
		// Blips are drawn only up to the radius in world units, which is half the width divided by
		// mapScale. For 288 px at 0.3 that is 480 units. A target exactly on that radius is still
		// drawn.
		if (!(dist > mapWidth * 0.5f / mapScale))
		{
			// The 6x6 rect's top-left corner sits at the offset, so the blip extends right and
			// down from the plotted point.
			GUI.DrawTexture(new Rect(mapCenter.x + blipX, mapCenter.y + blipY, 6, 6), aTexture);
		}
	}

	public virtual void DrawBlipsForSniperEnemy()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("SniperEnemy"))
		{
			drawBlip(go, blipSniper);
		}
	}

	public virtual void DrawBlipsForPlayer()
	{
		// Every object tagged MainCamera is drawn with the blipChasing texture.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
		{
			drawBlip(go, blipChasing);
		}
	}

	public virtual void DrawBlipsForPatrolEnemy()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("PatrolEnemy"))
		{
			drawBlip(go, blip);
		}
	}

	public virtual void DrawBlipsForStaticEnemyGun()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("StaticEnemyGun"))
		{
			drawBlip(go, blip);
		}
	}

	public virtual void DrawBlipsForStaticEnemyRifle()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("StaticEnemyRifle"))
		{
			drawBlip(go, blip);
		}
	}

	public virtual void DrawBlipsForSniperLyingEnemy()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("SniperLyingEnemy"))
		{
			drawBlip(go, blipSniper);
		}
	}

	public virtual void DrawBlipsForTankBody()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("TankBody"))
		{
			drawBlip(go, blip);
		}
	}

	public virtual void setMapLocation()
	{
		// The product is computed in integers before the float division. For example, 1920 * 15 =
		// 28800, and 28800 / 100f = 288.
		mapWidth = Screen.width * mapSizePercent / 100f;
		mapHeight = mapWidth;
		if (radarLocation == radarLocationValues.topLeft)
		{
			// Top-left uses the 1.5 divisor vertically, so a 288 px map gives a centre of (115.2,
			// 192).
			mapCenter = new Vector2(mapWidth / mapDrawPositionX, mapHeight / mapDrawPositionY);
		}
		else if (radarLocation == radarLocationValues.topCenter)
		{
			// Top-centre uses the 2.5 divisor for its vertical gap, which gives y = 115.2 for a
			// 288 px map.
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
			// For any other enum value, the method returns and mapCenter keeps its previous value.
			if (radarLocation != radarLocationValues.custom)
			{
				return;
			}
			// The custom centre is used directly as GUI pixel coordinates.
			mapCenter = mapCenterCustom;
		}
	}

	public virtual void Main()
	{
	}
}
