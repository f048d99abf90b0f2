/*
 * Runs the level countdown in OnGUI from StartTime, time since level load and bonus SetTime. It
 * writes the text to GetTimerTime, turns the style red for the last five seconds and plays a
 * warning at six. At zero it sets EndedTimer and ends the level or loads GameOver, but only after
 * the last shuriken is gone. Start resets the statics and saved stats, and Main finds the warning
 * sound.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
    public bool TimerEnabled = true;
    public int StartTime = 60;	
    public static string GetTimerTime;
    public static int countDown = 60;	
	public static int SetTime;
	private GameObject TimerSound;
	public static GameObject GetTimerSound;
	public static bool EndedTimer ;
	
	// Use this for initialization
	public void Start () {
	
	  SetTime = 0;	
	  // Keeps countDown positive until the first OnGUI call recomputes it.
	  countDown = 1;
	  Time.timeScale = 1;
	  EncryptedPlayerPrefs.SetInt("BalloonPopped", 0);
	  EncryptedPlayerPrefs.SetInt("CurrentScoreLevel1", 0);
	  EncryptedPlayerPrefs.SetInt("StarShot", 0);

	  GetTimerSound = TimerSound;
	  EndedTimer = false;
	}
	
	public void OnGUI() {
	   
	   GUI.skin = LevelConfig.GetLevelSkin;
	 
	   if(TimerEnabled == true) {
	   EndedTimer = false;
	   // With StartTime 60, 45.7 seconds elapsed and SetTime 30, this gives 44.3, truncated to 44,
	   // shown as "00:44 Seconds".
	   countDown = (int) (StartTime - Time.timeSinceLevelLoad + SetTime);
	   
   
	   // Since countDown is an int, this means one second or more remains.
	   if(countDown >= 0.1f){         
	     int minutes = countDown / 60;
	     int seconds = countDown % 60;
	     string display = string.Format("{0:00}:{1:00}", minutes, seconds);
	     // Above 60 it reads "Minutes"; "01:00" reads "Minute"; everything else reads "Seconds".
	     if(countDown > 60) {
	    	 GetTimerTime = display + " Minutes";
		    }else {
		    	if(display == "01:00"){
		    	GetTimerTime = display + " Minute";
		    	}else GetTimerTime = display + " Seconds";
		    }
	     
	     if(countDown <= 5){  
	     GUI.skin.customStyles[1].normal.textColor = Color.red;
	 	 }
	     
	     if(countDown == 6 && !TimerSound.audio.isPlaying){  
	     TimerSound.audio.Play();
		  }
	     
	   } else {
	   	
	   	 TimerSound.audio.Stop();
	    EndedTimer = true;
	    GetTimerTime = "00:00 Seconds";
		  // While the last thrown shuriken still exists, ending waits with countDown held at 1,
		  // and each OnGUI call checks again.
		  if(ShurikenShoot.LastShurikenShooted){    
		   countDown = 1;
		  }else{
		   countDown = 0;
		   if(Application.loadedLevelName == "LevelTimer") {
		   	if(!ShurikenCollision.IsPointsLabelMoveEnded)
		   Application.LoadLevel("GameOver"); 
		   }else LevelConfig.EndLevel();
		   }
	  	}//end else
	  }//end if TimerEnabled
	}
	
	public void Update () {
	

	}
	
	public void Main () {
	   TimerSound = GameObject.Find("/obj_timer_sound");
	}
}
