/*
 * Shows end-of-round trophies and a toggleable legend window. Once a round ends (level over, timer
 * at or below zero, or shuriken count below zero), Update reads the stored best score and best
 * level for the current scene, maps each to one of six trophy tiers, and spawns the matching
 * prefab in front of the camera once per raised trophyFlag. OnGUI draws the legend button in that
 * same end state; pressing it sets render, which opens a full-screen window whose callback
 * ShowTrophies draws the legend textures and a Quit button that clears render.
 */
using UnityEngine;

[System.Serializable]
public class Trophies : MonoBehaviour
{
	public Texture LegendPointsTexture = null;
	public Texture LegendLevelsTexture = null;
	public GameObject prefabSkNewbie = null;
	public GameObject prefabSkBronce = null;
	public GameObject prefabSkSilver = null;
	public GameObject prefabSkGold = null;
	public GameObject prefabSkDiamond = null;
	public GameObject prefabSkDivine = null;
	
	private int highscore = 0;
	private int highlevel = 0;
	
	private Vector3 positionP;
	private Vector3 positionLvl;
	private Vector3 positionLegendPoints;
	
	private GameObject instancedTrophyHighScore = null;
	private GameObject instancedTrophyHighLvl = null;
	private GameObject instancedTrophyHighScoreLegendPoints = null;
	
    /// <summary>
    /// Screen.width in these initializers is read when the component is created, so ShowTrophies
    /// reassigns widths each frame to follow the current screen size.
    /// </summary>
    GUISizer.GUIParams btnShowTrophyLegend = new GUISizer.GUIParams(GUISizer.PositionDef.bottomLeft, "Trophies Legend");
    GUISizer.GUIParams TrophyLegendPointsPos = new GUISizer.GUIParams(0, 75, Screen.width, 300, "");
	GUISizer.GUIParams TrophyLegendLevelsPos = new GUISizer.GUIParams(0, 315, Screen.width, 300, "");
	GUISizer.GUIParams btnQuit = new GUISizer.GUIParams(GUISizer.PositionDef.bottomRight, "Quit");
	
	/// <summary>
	/// Static, so every Trophies instance shares it: Start raises it and Update lowers it after
	/// spawning, which limits spawning to once per Start.
	/// </summary>
	[System.NonSerialized] public static bool trophyFlag;
    [System.NonSerialized] public static GUISizer.GUIParams TrophiesWindowPos = new GUISizer.GUIParams(GUISizer.PositionDef.centerTop, "Trophies Legend");
    /// <summary>
    /// Reset to an empty rect each OnGUI and replaced with the window's rect only while render is
    /// true, so a reader sees a zero-size rect whenever the legend is hidden.
    /// </summary>
    [System.NonSerialized] public static Rect TrophiesWindow = new Rect(0, 0, 0, 0);
	
	bool render = false;
	
	public virtual void Start()
	{
		highscore = 0;
		highlevel = 0;
		trophyFlag = true;
		
		// Shrinks the Quit button and nudges it up 15 and right 10; this runs once per component,
		// so the adjustment is not repeated.
		btnQuit.width -= 60;
		btnQuit.height -= 30;
		btnQuit.y -= 15;
		btnQuit.x += 10;
	}
	
	public virtual void ShowWindow()
	{
		render = true;
	}
	
	public virtual void HideWindow()
	{
		render = false;
	}
	
	public virtual void OnGUI()
	{
		// A missing texture returns before anything is drawn, including the legend button, and
		// logs an error every GUI pass.
		if(!LegendPointsTexture)
			{
				Debug.LogError("Assign a  Point Texture in the inspector.");
				return;
			}
			if(!LegendLevelsTexture)
			{
				Debug.LogError("Assign a Levels Texture in the inspector.");
				return;
			}
		
		// Must match the end-of-round test in Update, so the legend button appears under the same
		// conditions that spawn trophies.
		if(LevelConfig.IsEndedLevel || Timer.countDown <= 0 || ShurikenShoot.ShurikenQty < 0)
		{
			GUI.skin = LevelConfig.GetLevelSkin;
			GUISizer.BeginGUI(GUISizer.PositionDef.bottomLeft);
			if(Application.loadedLevelName != "GameOver")
			{
				// An EndFlag of 1 passes a different set of adjustment values to the button than
				// any other value does; the GameOver scene uses a third set with its own style.
				if(LevelProgressiveConfig.EndFlag == 1)
				{
					if(GUISizer.ButtonPressed(btnShowTrophyLegend, -10, 100, 30, 0)) ShowWindow();
				}
				else
				{
					if(GUISizer.ButtonPressed(btnShowTrophyLegend, -25, 120, 50, -30)) ShowWindow();
				}
			}
			else
			{
				if(GUISizer.ButtonPressed(btnShowTrophyLegend, 350, -90, -70, -30, GUI.skin.GetStyle("btnLegendStyle"))) ShowWindow();
			}
			GUISizer.EndGUI();
		}
		//render
		TrophiesWindow = new Rect(0,0,0,0);
        TrophiesWindowPos.x = 0;
        TrophiesWindowPos.y = 0;
        TrophiesWindowPos.width = Screen.width;
        TrophiesWindowPos.height = Screen.height;
		
		if(render)
        {
			TrophiesWindow = new Rect(0, 0, Screen.width, Screen.height);
			TrophiesWindow = GUISizer.MakeWindow(TrophiesWindowPos, 0, ShowTrophies);
		}
	}
	
	public virtual void ShowTrophies(int windowID)
    {
		// GameOver has no level trophy, so only the points legend is drawn, centered vertically by
		// subtracting half its height from half the screen height.
		if(Application.loadedLevelName == "GameOver")
		{
			TrophyLegendPointsPos.width = Screen.width;
			TrophyLegendPointsPos.y = Screen.height/2 - TrophyLegendPointsPos.height/2;
			GUISizer.MakeTexture(TrophyLegendPointsPos, LegendPointsTexture);
		}
		else
		{
			TrophyLegendPointsPos.width = Screen.width;
			TrophyLegendLevelsPos.width = Screen.width;
			GUISizer.MakeTexture(TrophyLegendPointsPos, LegendPointsTexture);
			GUISizer.MakeTexture(TrophyLegendLevelsPos, LegendLevelsTexture);
		}
		
		GUISizer.BeginGUI(GUISizer.PositionDef.bottomRight);
			// Quit only clears render; the window stops drawing on the next OnGUI pass.
			if(GUISizer.ButtonPressed(btnQuit)) HideWindow();
		GUISizer.EndGUI();
	}
	
	public virtual void Update()
	{
		if(LevelConfig.IsEndedLevel || Timer.countDown <= 0 || ShurikenShoot.ShurikenQty < 0)
		{
			if(trophyFlag)
			{
				//Config position at the screen
				positionP = Camera.main.ViewportToWorldPoint(new Vector3(0.73f, 0.37f, 1f ));
				positionLvl = Camera.main.ViewportToWorldPoint(new Vector3(0.2f, 0.37f, 1f ));
				
				//Verify Level Achived
				if(Application.loadedLevelName == "LevelProgressiveEasy")
				{
					highscore = EncryptedPlayerPrefs.GetInt("HighScoreEasyMode");
					highlevel = EncryptedPlayerPrefs.GetInt("HighLevelEasyMode");
				}
				else if(Application.loadedLevelName == "LevelProgressiveHard") 
				{
					highscore = EncryptedPlayerPrefs.GetInt("HighScoreHardMode");
					highlevel = EncryptedPlayerPrefs.GetInt("HighLevelHardMode");
				}
				else if(Application.loadedLevelName == "GameOver")
				{
					highscore = EncryptedPlayerPrefs.GetInt("MaxScore");
					positionP = Camera.main.ViewportToWorldPoint(new Vector3(0.8f, 0.5f, 1f ));
				}
				
				// Tiers step every 5000 points, and anything at or below 4999 (negatives included)
				// gets the lowest tier. For example, 12000 fails the first two tests and matches
				// 10000–14999, which spawns the silver prefab.
				if(highscore <= 4999)
				{
					instancedTrophyHighScore = (GameObject)Instantiate(prefabSkNewbie, positionP, Quaternion.identity);
				}
				else if(highscore >= 5000 && highscore <= 9999)
				{
					instancedTrophyHighScore = (GameObject)Instantiate(prefabSkBronce, positionP, Quaternion.identity);
				}
				else if(highscore >= 10000 && highscore <= 14999)
				{
					instancedTrophyHighScore = (GameObject)Instantiate(prefabSkSilver, positionP, Quaternion.identity);
				}
				else if(highscore >= 15000 && highscore <= 19999)
				{
					instancedTrophyHighScore = (GameObject)Instantiate(prefabSkGold, positionP, Quaternion.identity);
				}
				else if(highscore >= 20000 && highscore <= 24999)
				{
					instancedTrophyHighScore = (GameObject)Instantiate(prefabSkDiamond, positionP, Quaternion.identity);
				}
				else if(highscore >= 25000)
				{
					instancedTrophyHighScore = (GameObject)Instantiate(prefabSkDivine, positionP, Quaternion.identity);
				}
				
				if(Application.loadedLevelName != "GameOver")
				{
					// Level tiers step every 5 levels. For example, 7 matches 5–9 and spawns the
					// bronze prefab. A negative level matches no branch and spawns nothing, which
					// is why the null check below guards the level trophy.
					if(highlevel >= 0 && highlevel <= 4)
					{
						instancedTrophyHighLvl = (GameObject)Instantiate(prefabSkNewbie, positionLvl, Quaternion.identity);
					}
					else if(highlevel >= 5 && highlevel <= 9)
					{
						instancedTrophyHighLvl = (GameObject)Instantiate(prefabSkBronce, positionLvl, Quaternion.identity);
					}
					else if(highlevel >= 10 && highlevel <= 14)
					{
						instancedTrophyHighLvl = (GameObject)Instantiate(prefabSkSilver, positionLvl, Quaternion.identity);
					}
					else if(highlevel >= 15 && highlevel <= 19)
					{
						instancedTrophyHighLvl = (GameObject)Instantiate(prefabSkGold, positionLvl, Quaternion.identity);
					}
					else if(highlevel >= 20 && highlevel <= 24)
					{
						instancedTrophyHighLvl = (GameObject)Instantiate(prefabSkDiamond, positionLvl, Quaternion.identity);
					}
					else if(highlevel >= 25)
					{
						instancedTrophyHighLvl = (GameObject)Instantiate(prefabSkDivine, positionLvl, Quaternion.identity);
					}
					if(instancedTrophyHighLvl)
					{
						var r1 = instancedTrophyHighLvl.transform.rotation;
						r1.y = -180;
						instancedTrophyHighLvl.transform.rotation = r1;
						// Shrinks the spawned prefab to 0.11 on x and y and flattens it to zero
						// depth; the tag marks it as a spawned trophy.
						instancedTrophyHighLvl.transform.localScale = new Vector3(0.11f, 0.11f, 0);	
						instancedTrophyHighLvl.tag = "Trophies";
					}
					if(instancedTrophyHighScore)
					{
						var r2 = instancedTrophyHighScore.transform.rotation;
						r2.y = -180;
						instancedTrophyHighScore.transform.rotation = r2;
						instancedTrophyHighScore.transform.localScale = new Vector3(0.11f, 0.11f, 0);	
						instancedTrophyHighScore.tag = "Trophies";
					}
				}
				else
				{
					if(instancedTrophyHighScore)
					{
						var r1 = instancedTrophyHighScore.transform.rotation;
						r1.y = -180;
						instancedTrophyHighScore.transform.rotation = r1;
						// With only one trophy on GameOver, it is drawn a little larger, at 0.14.
						instancedTrophyHighScore.transform.localScale = new Vector3(0.14f, 0.14f, 0);	
						instancedTrophyHighScore.tag = "Trophies";
					}
				}
			
				// Lowered only after spawning, so later frames in the end state create no
				// duplicate trophies until Start raises the flag again.
				trophyFlag = false;
			}
		}
	}
}
