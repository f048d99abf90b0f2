/*
 * Loads MainMenu from OnGUI once SplashTime minus time since load truncates to zero or less. With
 * SplashTime 2, this happens just after 1 second.
 */
using UnityEngine;

public class TimerSplashScreen : MonoBehaviour {
	
	public bool TimerEnabled = true;
	public int SplashTime = 2;
	private int countDown;	
	
	public void OnGUI(){
	   if(TimerEnabled == true) {	 
		 countDown = (int) (SplashTime - Time.timeSinceLevelLoad);
		
   	   if(countDown <= 0) {
		   Application.LoadLevel("MainMenu");
	    }
	  }//end if TimerEnabled 
	}
	
	public void Main () {
		
	}
}
