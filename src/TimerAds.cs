/*
 * After a random delay, StartAds loads an ad through the AdMobPlugin on this object and starts a
 * watch. Update hides the ad once the random display time, counted from the end of the delay, runs
 * out.
 */
using UnityEngine;

public class TimerAds : MonoBehaviour {
	
	public bool TimerEnabled = true;
	public float AdsTimeMin = 15;
	public float AdsTimeMax = 30;
	public float TimeBeforeStartMin = 1;
	public float TimeBeforeStartMax = 5;
	
	private AdMobPlugin adplugin;
	private bool countWait = false;
	private float  time_random_before_start;	
	private float ads_time_random;	
  private int countDown = 5;
	// Use this for initialization
	public void Start () {
	  
	  if(TimerEnabled == true) {
	    adplugin = (AdMobPlugin) GetComponent(typeof(AdMobPlugin));  
	    
	  	time_random_before_start = Random.Range(TimeBeforeStartMin, TimeBeforeStartMax);   
		  ads_time_random = Random.Range(AdsTimeMin, AdsTimeMax);   
		  countDown = 1;
		  Time.timeScale = 1;
		   
		  // StartAds is scheduled through InvokeRepeating after the random delay.
		  InvokeRepeating("StartAds", time_random_before_start, 0);
	  }
	}
	
	// Update is called once per frame
	public void Update () {
		if(countWait){	
		 // With a 3-second delay and a 20-second display time, the sum is 23, so the ad hides at
		 // about 23 seconds after load. The truncated count equals 0 only between 22 and 24
		 // seconds.
		 countDown = (int) (ads_time_random - Time.timeSinceLevelLoad);	
		   if(countDown == 0) {
		     countDown = 0;
		     countWait = false;
		     adplugin.Hide();
		    }
		}
	}
	
  public void StartAds () {
   adplugin.Load();
   countWait = true;
   ads_time_random = ads_time_random + time_random_before_start;
  }
		
	 
	
	public void Main () {
		
	}
}
