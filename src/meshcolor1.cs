/*
 * Draws a floating health bar over its object, positioned like the other bars but reading the
 * static PlayerFire.level1PE1health. It is shown only while the level1PE1activated key is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class meshcolor1 : MonoBehaviour
{
    public float health;
    public float maxHealth;
    public Color colorIn;
    public float adjustment = 2.3f;
    private Vector3 worldPosition = new Vector3();
    private Vector3 screenPosition = new Vector3();
    private Transform myTransform;
    private Camera myCamera;
    private int healthBarHeight = 5;
    private int healthBarLeft = 110;
    private int barTop = 1;
    private GUIStyle myStyle = new GUIStyle();
    private Plane[] planes;
    private GameObject myCam;

    public virtual void Start()
    {
        myCamera = Camera.main;
        myTransform = transform;
        planes = GeometryUtility.CalculateFrustumPlanes(myCamera);
        health = 50f;
    }

    public virtual void OnGUI()
    {
        GUI.depth = 1;
        worldPosition = new Vector3(myTransform.position.x, myTransform.position.y + adjustment, myTransform.position.z);
        screenPosition = myCamera.WorldToScreenPoint(worldPosition);
        colorIn.a = 1f;
        health = PlayerFire.level1PE1health;
        GUI.color = colorIn;
        // Both conditions must hold: the activation key must be exactly 1 and the point must be in
        // front of the camera. The integer division healthBarLeft / 2 gives 55, shifting the
        // 100-pixel bar left of the projected point.
        if (PlayerPrefs.GetInt("level1PE1activated") == 1 && screenPosition.z > 0)
            GUI.HorizontalScrollbar(new Rect(screenPosition.x - healthBarLeft / 2, Screen.height - screenPosition.y - barTop, 100f, 0f), 0f, health, 0f, maxHealth);
    }

    public virtual void Main() => myCam = GameObject.Find("MainCamera");
}
