/*
 * Handles a thrown shuriken entering a balloon's trigger. A balloon hit for the first time scores
 * by its tag and starts to fall. Its TextMesh label is cloned and tweened by MoveObject toward a
 * screen corner, and the level may end once shurikens run out. Static fields carry score, pop
 * count, collision state and the label target to other scripts. Update removes the shuriken once
 * it passes DestroyDistance. Main must run before any collision, because it assigns the sound
 * objects that OnTriggerEnter plays.
 */
using UnityEngine;
using System;
using System.Collections;

public class ShurikenCollision : MonoBehaviour {
	public GameObject ParticleObject;
	private GameObject instanceParticle;
	private GameObject PointsGUIText;
	private GameObject PointsGoalGUIText;
	private GameObject ExplodeSound;
	private GameObject ScoreSound;
	
	public static int pointSum;
	public int DestroyDistance =1500;
	public static int balloonpopped;
	
	//for tween points value to target
	public static bool IsPointsLabelMoveEnded;
	public static bool IsCollision;
	private int pointOnCollision;
	private GameObject point_label;
	private ParticleSystem ParticlePointEffect;
	public static object ParticlePos;
	public static int CollisionType;
	
	
	public void Start () {

	}
	
	public IEnumerator OnTriggerEnter(Collider collision){
			IsCollision = true;
			ExplodeSound.audio.Play();
			
		// A balloon whose x scale is already 1 was hit before, because the first hit sets that
		// scale below. It is destroyed with a short-lived particle placed 3 units left of it, and
		// it gives no score.
		if(collision.gameObject.transform.localScale.x == 1){
			Destroy(collision.gameObject);
			instanceParticle = (GameObject) Instantiate(ParticleObject, collision.transform.position, Quaternion.identity);
			Vector3 particlePosition = instanceParticle.transform.position;
			particlePosition.x = particlePosition.x - 3;
			instanceParticle.transform.position = particlePosition;
			Destroy(instanceParticle, 2);
			yield break;
		}
		
		//Disables the Object
		this.gameObject.collider.enabled = false;
		// Together with the collider above, hiding the renderer removes the shuriken from play
		// without destroying this component, so the label coroutine started from it can keep
		// running.
		this.gameObject.renderer.enabled = false;
		ScoreSound.audio.Play();
		
		// The hit balloon falls straight down: gravity comes on, x and z scale become 1, which
		// marks it as hit, and the sideways constant force is zeroed.
		collision.gameObject.rigidbody.useGravity = true;  
		Vector3 balloonScale = collision.gameObject.transform.localScale;
		balloonScale.x = 1;
		balloonScale.z = 1;
		collision.gameObject.transform.localScale = balloonScale;
		Vector3 balloonForce = collision.gameObject.transform.constantForce.force;
		balloonForce.x = 0;
		collision.gameObject.transform.constantForce.force = balloonForce;
	
		// Tags not listed here give 0 points; for example, "Balloon250" adds 250 to pointSum.
		pointOnCollision = 0;
		if(collision.tag == "Balloon1"){
		   pointOnCollision = 1;
		}else if(collision.tag == "Balloon10"){ 
		   pointOnCollision = 10;
		}else if(collision.tag == "Balloon25"){
		   pointOnCollision = 25;
		}else if(collision.tag == "Balloon50"){
		   pointOnCollision = 50;
		
		}else if(collision.tag == "Balloon100"){
		   pointOnCollision = 100;
		}else if(collision.tag == "Balloon250"){
		   pointOnCollision = 250;
		}else if(collision.tag == "Balloon500"){
		   pointOnCollision = 500;
		}else if(collision.tag == "Balloon1000"){
		   pointOnCollision = 1000;
		}else if(collision.tag == "Balloon5000"){
		   pointOnCollision = 5000;
		}else if(collision.tag == "BalloonTimer"){
		   // Adding 30 to SetTime extends the countdown by 30 seconds.
		   Timer.SetTime += 30;
		 	 
		 	// Stops the warning sound that Timer starts at six seconds left.
		 	GameObject.Find("/obj_timer_sound").audio.Stop();
		}else if(collision.tag == "BalloonShuriken"){
		   ShurikenShoot.ShurikenQty += 50;	
		}
		 

	   // Timer and shuriken balloons give their bonus and no points.
	   pointSum += pointOnCollision;
	   // This counts every balloon reaching this point, including timer, shuriken and unknown-tag
	   // balloons.
	   balloonpopped ++;
	   
	   // The clone is made without a parent so it can move alone, and the original is destroyed so
	   // it does not fall with the balloon.
	   point_label = collision.GetComponentInChildren(typeof(TextMesh)).gameObject;
		 GameObject PointLabelClone = (GameObject)Instantiate(point_label, point_label.transform.position, Quaternion.identity);
		 Destroy(point_label);
		 
		 //pointLabelClone as physical object
		 PointLabelClone.AddComponent("ConstantForce");
		 // Adding ConstantForce also brings a Rigidbody, which is set here to float without
		 // gravity.
		 PointLabelClone.transform.rigidbody.useGravity = false;
		 PointLabelClone.transform.rigidbody.isKinematic = false;
		 
		 Vector3 labelScale = PointLabelClone.transform.localScale;
		 labelScale.x = 1;
		 labelScale.z = 1;
		 labelScale.y = 1;
		 PointLabelClone.transform.localScale = labelScale;
		 
		 Camera cam = Camera.main;
		 Vector3 TargetPos;
			
			// CollisionType and the viewport target select the label's corner: 1 for shuriken
			// (0.3, 0.99), 2 for timer (0.01, 0.99), and 3 for points (0.9, 0.99).
			if(collision.tag == "BalloonShuriken"){
			   CollisionType = 1;
			   TargetPos = cam.ViewportToWorldPoint(new Vector3(0.3f,0.99f, PointLabelClone.transform.position.z ));
			   ParticlePos =cam.ViewportToWorldPoint(new Vector3(0.38f,0.93f, 50));
			   
			   
			}else if(collision.tag == "BalloonTimer"){ 
			   CollisionType = 2;
			   TargetPos = cam.ViewportToWorldPoint(new Vector3(0.01f,0.99f, PointLabelClone.transform.position.z )); 
			   ParticlePos =cam.ViewportToWorldPoint(new Vector3(0.1f,0.93f, 50));
			   
			}else{
			   CollisionType = 3;	
			   TargetPos = cam.ViewportToWorldPoint(new Vector3(0.9f,0.99f, PointLabelClone.transform.position.z ));
			   ParticlePos =cam.ViewportToWorldPoint(new Vector3(0.93f,0.93f, 50));
			   
			}	 
			   // Stays false during the one-second tween; ShurikenShoot and Timer read it before
			   // loading GameOver.
			   IsPointsLabelMoveEnded = false;  
			   
				//destroy shuriken particle
			   Destroy(this.gameObject.particleSystem);
			   yield return StartCoroutine(MoveObject(PointLabelClone.transform, PointLabelClone.transform.position, TargetPos, 1)); 
			   IsPointsLabelMoveEnded = true;
			   IsCollision = false;
			   
	     
			 GUIStyle PointStyle = LevelConfig.GetLevelSkin.GetStyle("PointsStyle");
			 GUIStyle ShurikenStyle = LevelConfig.GetLevelSkin.GetStyle("ShurikenStyle");
			 GUIStyle TimerStyle = LevelConfig.GetLevelSkin.GetStyle("TimerStyle");

			// Outside LevelTimer, an empty pool ends the level once, while EndFlag is 0; setting
			// -1 keeps Update's check of zero from ending it again.
			if(ShurikenShoot.ShurikenQty <= 0 ){  
			
				if(Application.loadedLevelName == "LevelTimer") yield break;
				
		 	if(LevelProgressiveConfig.EndFlag == 0){     
		 	ShurikenShoot.ShurikenQty = -1;
		 	LevelConfig.EndLevel();
		 	}
		 	
			}
			  
	}
	
	//move Points Label
	public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
    // Rate is 1/time, so with time 1 at 60 fps, i rises by about 0.017 each frame and the tween
    // lasts about 60 frames.
    float i = 0.0f;
    float rate = 1.0f/time;
    while (i < 1.0f) {
        i += Time.deltaTime * rate;
        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
        yield return null;
    }
    
   // Destroy takes effect at frame end, so the object can still be tagged below.
   Destroy(thisTransform.gameObject);
   
   
   
   
   //delete points object on End
   	if(LevelConfig.IsEndedLevel){
		   //tag obj, for destroying env Objects
		   thisTransform.gameObject.tag = "PointLabelClone";
	
		   DestroyObjects.BalloonsAndShurikens();
		   	
			 Time.timeScale = 0;
		}//end if IsEndedLevel
	       
   
  }
	  
  
	public void OnCollisionEnter(Collision collision){
	}
	
	public	void Update(){
		if(ShurikenShoot.ShurikenQty == 0) {
			// After the last shuriken passes DestroyDistance (default 1500) with none left, the
			// hands are removed. LevelTimer goes to GameOver; other levels set -1 and end once.
			if(ShurikenShoot.LastShurikenShooted.transform.position.z >= DestroyDistance) {
			
		   Destroy(ShurikenShoot.NinjaHands1Object); 
		   Destroy(ShurikenShoot.NinjaHands2Object);
		   
		   if(Application.loadedLevelName == "LevelTimer") {
		   Application.LoadLevel("GameOver"); 
		   }else{
		   ShurikenShoot.ShurikenQty = -1;
		   LevelConfig.EndLevel(); 
		   }	   
			}
		}
		   
		if(transform.localPosition.z < DestroyDistance){
			return;
		}
			
  	Destroy(gameObject);
	}
	
	public void Main () {
	 ExplodeSound = GameObject.Find("/obj_explode_sound");
	 ScoreSound = GameObject.Find("/obj_score_sound");
	}
}
