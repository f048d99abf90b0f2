/*
 * Turns a click or a double-tap into a shuriken thrown along the camera ray through that point,
 * spending one from the static ShurikenQty pool. Update reads the input, shifts the point 15
 * pixels away from the screen centre, and swaps the hand objects while the button is held.
 * FireStar spawns the shuriken and stores it in LastShurikenShooted, which ShurikenCollision and
 * Timer read. Start relies on NinjaHands2Object, which Main looks up.
 */
using UnityEngine;

public class ShurikenShoot : MonoBehaviour {
	
	
	public GameObject prefabShuriken;
	public GameObject ShurikenObject;
	public int RotationSpeed =500;
	public int ShurikenSpeed = 500;
	public int ShurikenLimit = 100;
	
	//activate 3D rotation
	private bool activateRotation; 
 	private GameObject instanceShuriken;
 	private GameObject instanceStar;
 	public static GameObject NinjaHands1Object; 
 	public static GameObject NinjaHands2Object;
 	private GameObject MainCamera;
 	private RaycastHit rayHit;
 	public static GameObject LastShurikenShooted;

public static int ShurikenQty = 50;
public static int ShurikenFired;


public virtual void FireStar (object touchX,object touchY) {	
	
	if(Timer.EndedTimer) return;
	
	// With the pool empty, the count is clamped to 0. In LevelTimer it becomes -1, and GameOver
	// loads only while IsPointsLabelMoveEnded is false.
	if(ShurikenQty <= 0) {
		ShurikenQty = 0;
		
		//GameOver
		if(Application.loadedLevelName == "LevelTimer") {
		ShurikenQty = -1;	
		if(!ShurikenCollision.IsPointsLabelMoveEnded)
		Application.LoadLevel("GameOver");
		}
  }else{
	if(Timer.countDown <= 0) return;
   Ray ray = MainCamera.camera.ScreenPointToRay(new Vector3((float) touchX, (float) touchY, 0));
   Quaternion shurikenRotation = Quaternion.LookRotation(ray.direction);
   shurikenRotation.y = RotationSpeed;
   ShurikenQty --;
   instanceShuriken = (GameObject)Instantiate(prefabShuriken, ShurikenObject.transform.position, shurikenRotation);
   LastShurikenShooted = instanceShuriken;
   ShurikenFired ++; 
   
   if(Physics.Raycast(ray, out rayHit)){
	}
   // The ray direction has unit length, so the default ShurikenSpeed gives 500 units per second.
   instanceShuriken.rigidbody.velocity =  ray.direction * ShurikenSpeed;
  }
}

public virtual void MoveStarX(object touchX) {

}


	// Use this for initialization
	public void Start () {
		ShurikenFired=0;
		// Overrides the static initial 50 with the per-scene limit, 100 by default.
		ShurikenQty = ShurikenLimit;
		
		NinjaHands2Object.SetActive(false);
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(Timer.EndedTimer) return;
			
		if(Input.GetButtonDown ("Fire1")){	
		  if(ShurikenQty > 0 && Timer.countDown > 0) {
		  NinjaHands1Object.SetActive(false);
		  NinjaHands2Object.SetActive(true);
		  }
		  
			// On an 800-pixel-wide screen, a click at x 500 fires at 515 and a click at x 300
			// fires at 285; y always gets 10 added.
			if(Input.mousePosition.x >= Screen.width/2){
			   FireStar (Input.mousePosition.x + 15, Input.mousePosition.y + 10);
			}else{
			   FireStar (Input.mousePosition.x - 15, Input.mousePosition.y + 10);
			}
		}else if(Input.GetButtonUp ("Fire1") && ShurikenQty >= 0 && Timer.countDown > 0){
				NinjaHands1Object.SetActive(true);
				NinjaHands2Object.SetActive(false);
		}
		
		
	  if(Input.touchCount > 0){
			foreach (Touch touch in Input.touches) {
				// Only the second tap of a double-tap fires, and only when that touch ends.
				if(touch.tapCount == 2) {
	  			switch (touch.phase){
	  			case TouchPhase.Began:	
	  			break;
	  			case TouchPhase.Ended:
		  			Vector2 position = touch.position;
						if(touch.position.x >= Screen.width/2){
						 FireStar (position.x + 15, position.y+10);
						}else{
						 FireStar (position.x - 15, position.y + 10);
						}
	  			break;
	  			case TouchPhase.Moved:
	  			break;
	  			case TouchPhase.Stationary:
	  			break;
	  			default:
	  			break;
	  			
	  			}
	  			}
	  			//enabled rotation
	  			activateRotation = true;
	  		}
	  	}
	}		
	
	public void Main () {
		MainCamera = GameObject.Find("/Main Camera");
		
		NinjaHands1Object = GameObject.Find("/NinjaHands1");
		NinjaHands2Object = GameObject.Find("/NinjaHands2");
	}
}
