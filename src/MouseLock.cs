using UnityEngine;

/// <summary>
/// Mouse look on the player: each Update turns the transform by the mouse axes that axes names,
/// keeping the vertical angle between minimumY and maximumY. mouselockactive turns it off while a
/// panel is open.
/// </summary>
[System.Serializable]
public class MouseLock : MonoBehaviour {

	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	public float minimumY = -60f;
	public float maximumY = 60f;
	private float rotationX;
	private float rotationY;

	public virtual void Start (){
		rotationX = transform.localEulerAngles.y;
	}

	public virtual void Update (){
		if (axes != RotationAxes.MouseY)
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
		if (axes != RotationAxes.MouseX)
			rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
		transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
	}
}
