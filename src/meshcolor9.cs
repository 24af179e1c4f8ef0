using UnityEngine;
 
[System.Serializable]
public class meshcolor9 : MonoBehaviour {
	
	public float health;				//This is current health
	public float maxHealth;             //This stores the max Health
	public Color colorIn;               //Colour of the health bar
	
	public float adjustment; 	      //vertical adjust health Bar position on top of the main object
    public meshcolor9()
    {
		adjustment = 2.3f;
    }

	private Vector3 worldPosition =new Vector3();
	private Vector3 screenPosition =new Vector3();
	private Transform myTransform ;
	private Camera myCamera ;
	private int healthBarHeight=5;
	private int healthBarLeft=110;
	private int barTop =1;
	private GUIStyle myStyle = new GUIStyle();
	private Plane[] planes;
	private GameObject myCam;
	
	public virtual void Start (){
       myCamera = Camera.main;		//Get the current camera.
       myTransform = transform;
	   planes = GeometryUtility.CalculateFrustumPlanes(myCamera);

	   health = 50;
	}
	
	public virtual void OnGUI (){

	// Depth 1 puts this behind GUI scripts at lower depth.
	GUI.depth = 1;
	worldPosition = new Vector3(myTransform.position.x,myTransform.position.y + adjustment,myTransform.position.z );
    screenPosition = myCamera.WorldToScreenPoint(worldPosition);
	colorIn.a = 1;  //keep the bar fully opaque
	// Overwritten every frame, so the 50 set in Start never appears.
	health=PlayerFire.level1PE5health;
	
	
	   GUI.color = colorIn;                //this changes colours of the healthbars
	
       // GUI y runs top-down and screen points bottom-up, hence the flip: on a 600-pixel-high
       // screen, a point at y 400 gives a bar top of 199. The thumb covers health out of
       // maxHealth.
       if (screenPosition.z > 0)
           GUI.HorizontalScrollbar(new Rect (screenPosition.x - (healthBarLeft/2), Screen.height - screenPosition.y - barTop, 100, 0), 0, health, 0, maxHealth ); 


    }
    
	public virtual void Main (){
	 myCam=GameObject.Find("MainCamera");
	}
}
