/*
 * Game-over screen. Start loads ads and marks the level as ended. Each OnGUI pass then reads the
 * stored current and high scores and the shot and pop counters, and lays out the labels and four
 * buttons through GUISizer. The scores shown are written by LevelConfig during play. Buttons
 * respond only while the pointer is outside the trophies window.
 */
using UnityEngine;

using static Trophies;

[System.Serializable]
public class GetPlayingStats : MonoBehaviour {

	private AdMobPlugin	adplugin;				//refence an DefaultPlugin
 
	private	long	MaxScore;
	private	string	NewMaxScore;

	private	int		CurrentScore;
	
	private	float	NShurikenTotal;
	private	float	objDestroyedTotal;
    private	float	Stats;

	public GUISkin	mySkin;
	
	public virtual void Start() {
		
		// Ads are optional here: without an AdMobPlugin on this object, this step is skipped.
		adplugin = (AdMobPlugin)GetComponent(typeof(AdMobPlugin));
		if(adplugin)
		{
			adplugin.Reconfigure();//Load All Admob Banner and Interstitial
			adplugin.Load();//Load All Admob Banner and Interstitial
		}
		
		
		// Marks the round as over, the same flag that LevelConfig.EndLevel sets.
		LevelConfig.IsEndedLevel		= true;

	}
	
	public virtual void OnGUI() {
		GUI.skin 			= mySkin;
		
		// LevelConfig.Update writes this every frame during play, so it holds the last total of
		// the round.
		CurrentScore		= EncryptedPlayerPrefs.GetInt("CurrentScoreLevel1");
		MaxScore			= EncryptedPlayerPrefs.GetInt("MaxScore");
		NewMaxScore			= LevelConfig.strNewMaxScore;
		
        NShurikenTotal      = ShurikenShoot.ShurikenFired;
        objDestroyedTotal   = ShurikenCollision.balloonpopped;
		
		// Accuracy as a whole percentage of balloons popped per shot: 7 popped from 20 fired gives
		// 35. With no shots fired the previous value stays, which is 0 at first.
		if (NShurikenTotal > 0)	
            Stats				= Mathf.Round((objDestroyedTotal/NShurikenTotal) * 100);

		GUISizer.GUIParams lblGameOver 		= new GUISizer.GUIParams(GUIPosition.MiddleWidth,    30, 200, 100, "Game Over");
        GUISizer.GUIParams lblCurrentScore 	= new GUISizer.GUIParams(GUIPosition.MiddleWidth,   100, 200, 100, "Current Score: " + CurrentScore + " Points");
        GUISizer.GUIParams lblNShurikenTotal = new GUISizer.GUIParams(GUIPosition.MiddleWidth,   150, 200, 100, "Total Shurikens Shots: " + NShurikenTotal);
        GUISizer.GUIParams lblDestroyedTotal = new GUISizer.GUIParams(GUIPosition.MiddleWidth,   200, 200, 100, "Total Balloon Popped: " + objDestroyedTotal);
        GUISizer.GUIParams lblHighScore 	= new GUISizer.GUIParams(GUIPosition.MiddleWidth,   250, 200, 100, "High Score: " + MaxScore + " Points");
		// Empty unless LevelConfig recorded a new high score this round.
		GUISizer.GUIParams lblNewMaxScore 	= new GUISizer.GUIParams(50,   250, 200, 100, NewMaxScore);
        GUISizer.GUIParams lblStatsTotal 	= new GUISizer.GUIParams(GUIPosition.MiddleWidth,   300, 200, 100, "Stats: " + Stats + "%");

		
		
		GUISizer.GUIParams btnTryAgain 		= new GUISizer.GUIParams(GUISizer.PositionDef.BUTTON_LEFT, "Try Again");
        GUISizer.GUIParams btnSubmitScore  	= new GUISizer.GUIParams(GUISizer.PositionDef.BUTTON_LEFT, "Submit Score");
		GUISizer.GUIParams btnMainMenu 		= new GUISizer.GUIParams(GUISizer.PositionDef.BUTTON_RIGHT, "Main Menu");
		GUISizer.GUIParams btnQuit 			= new GUISizer.GUIParams(GUISizer.PositionDef.BUTTON_RIGHT, "Quit");

		
		GUISizer.BeginGUI(GUISizer.PositionDef.RIGHT_BOTTOM);
			
			//Message
			GUISizer.MakeLabelWithShadow(lblGameOver,		GUI.skin.GetStyle("GameOverLabelStyle"),		0,0,
																		GUI.skin.GetStyle("GameOverLabelStyle").normal.textColor, Color.black,new Vector2(1, 1));
			GUISizer.MakeLabel(			lblCurrentScore,	"ScoreStyle");
			GUISizer.MakeLabel(			lblNShurikenTotal,	"ScoreStyle");
			GUISizer.MakeLabel(			lblDestroyedTotal,	"ScoreStyle");
			GUISizer.MakeLabel(			lblHighScore,		"ScoreStyle");
			GUISizer.MakeLabel(			lblNewMaxScore,		"NewMaxScoreStyle");
			GUISizer.MakeLabel(			lblStatsTotal,		"ScoreStyle");

			
			//Trophies
			if ( !TrophiesWindow.Contains(Input.mousePosition) )
			{
				// Buttons are checked only while the pointer is outside TrophiesWindow, so clicks
				// there do not also reach them.
				if (GUISizer.ButtonPressed(btnTryAgain,      0, 140, 20, -10))
					Application.LoadLevel("LevelTimer");
				// Submits the stored high score, not this round's score, to the timer-mode board.
				if (GUISizer.ButtonPressed(btnSubmitScore, 250, 140, 20, -10))
                    GPG.ReportScore(MaxScore, GPG.TIMER_MODE_HIGH_SCORE);
				if (GUISizer.ButtonPressed(btnMainMenu, -250, 140, 20, -10))
                {
					// Restores normal time, because LevelConfig.EndLevel can leave it at 0.
					Time.timeScale = 1;
					Application.LoadLevel("MainMenu");
				}
                if (GUISizer.ButtonPressed(btnQuit,      -10, 140, 20, -10))
					Application.Quit();                
			}
        GUISizer.EndGUI();
    }
	
	public virtual void Update() { }
	
	public virtual void Main() { }
}
