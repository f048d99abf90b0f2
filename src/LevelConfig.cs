/*
 * Runs a play level. Start draws a random points goal and resets the shared score counters and HUD
 * styles. Update saves the running score and, in the timer level, the high score. Each OnGUI pass
 * redraws the timer, shuriken count, goal or high score, and points from statics held by
 * ShurikenCollision, ShurikenShoot and Timer. EndLevel tears the round down, and the static fields
 * let other scripts read the skin, goal, end flag and high-score note.
 */
using UnityEngine;

[System.Serializable]
public class LevelConfig :  MonoBehaviour {

	public	GUISkin	MySkin;
	public	bool	EnabledPointsLabel 			= true;
	public	bool	EnabledPointsGoalLabel 		= true;
	public	bool    EnabledShurikenLimitLabel;

	[System.NonSerialized]
	public static	GUISkin	GetLevelSkin;
	
	private		int		getNumRandom 			= 0;
	
    [System.NonSerialized]
    public static int GetGoalPoints = 0;

	private GUISizer.GUIParams lblPointsGoal;
	private GUISizer.GUIParams lblPoints;
	private GUISizer.GUIParams lblShurikenLimit;
	private GUISizer.GUIParams lblTimer;
	private GUISizer.GUIParams lblMaxScore;
	

	
	[System.NonSerialized]
	public static string strNewMaxScore;

	[System.NonSerialized]
	public static bool	IsEndedLevel;

	private int LastPointSum;
	private int pointSum;

	public	int		init_min_num_goal			= 500;
	public	int		init_max_num_goal			= 600;

	
	public virtual  void OnGUI (){
		GUI.skin				= MySkin;
		// Published for EffectsManager, which changes styles in this skin.
		GetLevelSkin 			= MySkin;

        lblTimer        = new GUISizer.GUIParams(GUISizer.PositionDef.MIDDLE_TOP,         Timer.GetTimerTime);
		lblShurikenLimit= new GUISizer.GUIParams(GUISizer.PositionDef.MIDDLE_BOTTOM,      ShurikenShoot.ShurikenQty + " Shurikens");
		
		// While the points label is moving, the previous total stays on screen; the new sum
		// appears once the move ends.
		if (ShurikenCollision.IsPointsLabelMoveEnded == true) {
			LastPointSum		= ShurikenCollision.pointSum;
			lblPoints			= new GUISizer.GUIParams(GUISizer.PositionDef.LEFT_BOTTOM, ShurikenCollision.pointSum + " Points");
		}
		else {
			pointSum			= LastPointSum;
			lblPoints			= new GUISizer.GUIParams(GUISizer.PositionDef.LEFT_BOTTOM, pointSum + " Points");
		}

		GUISizer.BeginGUI(GUISizer.PositionDef.MIDDLE_TOP);
			//Normal Message
			GUISizer.MakeLabelWithShadow(lblTimer, GUI.skin.GetStyle("TimerStyle"),0,0,
				GUI.skin.GetStyle("TimerStyle").normal.textColor, Color.black,new Vector2(0.8F, 0.8F));

		GUISizer.EndGUI();

		
		GUISizer.BeginGUI(GUISizer.PositionDef.RIGHT_BOTTOM);
			// With the limit label off, the else branch resets ShurikenQty to 1 on every pass.
			if (EnabledShurikenLimitLabel){
				//shuriken Limit
				if (ShurikenShoot.ShurikenQty > 0){ 
					// With three or fewer left the label turns red and stays red here; Start and
					// EffectsManager set it back to yellow.
					if (ShurikenShoot.ShurikenQty <= 3)
						GUI.skin.GetStyle("ShurikenStyle").normal.textColor = Color.red;
					GUISizer.MakeLabelWithShadow(lblShurikenLimit, GUI.skin.GetStyle("ShurikenStyle"),0,0,
																GUI.skin.GetStyle("ShurikenStyle").normal.textColor, Color.black,new Vector2(0.8F, 0.8F));
				}
				else{
					// With no shurikens left, the timer sound is stopped again on every pass while
					// the count stays 0.
					Timer.GetTimerSound.audio.Stop();
					lblShurikenLimit = new GUISizer.GUIParams(GUISizer.PositionDef.MIDDLE_BOTTOM, "0 Shurikens");
					GUISizer.MakeLabelWithShadow(lblShurikenLimit, GUI.skin.GetStyle("ShurikenStyle"),0,0,
																GUI.skin.GetStyle("ShurikenStyle").normal.textColor, Color.black,new Vector2(0.8F, 0.8F));
				}
			}
			else
				ShurikenShoot.ShurikenQty = 1;
			
			if (EnabledPointsGoalLabel){
				// The timer level shows the stored high score, and other levels show the goal
				// label built in Start.
				if (Application.loadedLevelName == "LevelTimer"){
					
					lblMaxScore		= new GUISizer.GUIParams(GUISizer.PositionDef.RIGHT_BOTTOM, "High Score: " + EncryptedPlayerPrefs.GetInt("MaxScore"));

					GUISizer.MakeLabelWithShadow(lblMaxScore, GUI.skin.GetStyle("MaxScore"),150,0,
																GUI.skin.GetStyle("MaxScore").normal.textColor, Color.black,new Vector2(0.8F, 0.8F));
				}
				else
					GUISizer.MakeLabelWithShadow(lblPointsGoal, GUI.skin.GetStyle("MaxScore"),150,0,
																GUI.skin.GetStyle("MaxScore").normal.textColor, Color.black,new Vector2(0.8F, 0.8F));
				
			}
		
		GUISizer.EndGUI();
		
		
		GUISizer.BeginGUI(GUISizer.PositionDef.LEFT_BOTTOM);
		if (EnabledPointsLabel)
			GUISizer.MakeLabelWithShadow(lblPoints, GUI.skin.GetStyle("PointsStyle"), 0, 0,
				GUI.skin.GetStyle("PointsStyle").normal.textColor, Color.black, new Vector2(0.8F, 0.8F));
		GUISizer.EndGUI();
		
	}

	public virtual  void Start (){
		// Awake sets the same 30 frames per second.
		Application.targetFrameRate					= 30;
		GameObject.Find("/obj_wind_sound").audio.Play();
		
		
		// The keys must be set before the GetInt below reads LevelUpPoint.
		EncryptedPlayerPrefs.keys					= new[] { "ENCRYPTION_KEY_1", "ENCRYPTION_KEY_2", "ENCRYPTION_KEY_3", "ENCRYPTION_KEY_4", "ENCRYPTION_KEY_5" };
		
		
		// Integer Random.Range leaves out its maximum, so with the defaults the base is 500 to
		// 599; a stored LevelUpPoint of 100 turns 550 into 650.
		getNumRandom 								= Random.Range(init_min_num_goal, init_max_num_goal) + EncryptedPlayerPrefs.GetInt("LevelUpPoint"); //Gera o numero aleatorio.

		GetGoalPoints 								= getNumRandom;
		// These counters are static, so they keep the previous round's values until they are
		// cleared here.
		ShurikenCollision.pointSum 					= 0;
		ShurikenCollision.balloonpopped 			= 0;
		strNewMaxScore 								= string.Empty;

		if (Application.loadedLevelName == "LevelProgressiveEasy") {
			lblPointsGoal						 	= new GUISizer.GUIParams(GUISizer.PositionDef.RIGHT_BOTTOM, " Goal: " + getNumRandom);
		}
		else {
			lblPointsGoal							= new GUISizer.GUIParams(GUISizer.PositionDef.RIGHT_BOTTOM, "Match Points: " + getNumRandom);
		}

		// These are the same size and colour that EffectsManager restores after a flash.
		MySkin.GetStyle("PointsStyle").fontSize 	= 30;
		MySkin.GetStyle("PointsStyle").normal.textColor = new Color(1, 0.927F, 0);
		
		MySkin.GetStyle("TimerStyle").fontSize 		= 30;
		MySkin.GetStyle("TimerStyle").normal.textColor = new Color(1, 0.927F, 0);
		

		MySkin.GetStyle("ShurikenStyle").fontSize 	= 30;
		MySkin.GetStyle("ShurikenStyle").normal.textColor = new Color(1, 0.927F, 0);

		
		IsEndedLevel 								= false;
	}
	
	public virtual  void Awake (){Application.targetFrameRate = 30;}
	
	public virtual  void Update (){
		
		// Saved every frame so the game-over screen can read it under "CurrentScoreLevel1".
		EncryptedPlayerPrefs.SetInt("CurrentScoreLevel1", ShurikenCollision.pointSum);
		
		if (Application.loadedLevelName == "LevelTimer") {
			
			// Only the timer level keeps a high score. Once it is beaten, the new value is saved
			// on every frame the sum grows.
			if (ShurikenCollision.pointSum > EncryptedPlayerPrefs.GetInt("MaxScore")) {
				
				EncryptedPlayerPrefs.SetInt("MaxScore", ShurikenCollision.pointSum);
				strNewMaxScore = "(New High Score)";
				
			}	
				
		}

	}
	
	public virtual  void OnApplicationQuit (){
		
		// With the bonus cleared, the next launch draws its goal from the base range alone.
		EncryptedPlayerPrefs.SetInt("LevelUpPoint", 0);//Reseta o up de level;
		
	}
	
	public static void  EndLevel (){
		IsEndedLevel	= true;
		Destroy(ShurikenShoot.NinjaHands1Object);
		Destroy(ShurikenShoot.NinjaHands2Object);
		Timer.GetTimerSound.audio.Stop();
		
		DestroyObjects.BalloonsAndShurikens();
		DestroyObjects.Particles();
		
		// Time stops only when no collision is in progress; otherwise the scene keeps running.
		if (ShurikenCollision.IsCollision == false) Time.timeScale = 0;
	}
	
	public virtual void Main() { }
}
