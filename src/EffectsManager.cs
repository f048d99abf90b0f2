/*
 * Flashes one HUD style after a hit. Every frame, Update starts ParticleScoreEffect, which acts
 * only while ShurikenCollision.IsPointsLabelMoveEnded is true. It then moves this object to the
 * hit position, enlarges and recolours one style of the level skin for a second, and restores it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EffectsManager : MonoBehaviour {


 	private GUIStyle PointStyle;
	private GUIStyle PointShadow;
	
	private GUIStyle ShurikenStyle;
	private GUIStyle ShurikenShadow;
	
	private GUIStyle TimerStyle;
	private GUIStyle TimerShadow;
	
    public virtual void Start() { }
	
	public virtual IEnumerator ParticleScoreEffect(Color color){
		if (ShurikenCollision.IsPointsLabelMoveEnded == true)	{
			transform.position				= (Vector3)ShurikenCollision.ParticlePos;
			// Clearing the flag at once makes the coroutines started in the following frames exit
			// straight away, so one hit gives one flash.
			ShurikenCollision.IsPointsLabelMoveEnded 	= false;
			
			PointStyle 		= LevelConfig.GetLevelSkin.GetStyle("PointsStyle");
			ShurikenStyle 	= LevelConfig.GetLevelSkin.GetStyle("ShurikenStyle");
			TimerStyle 		= LevelConfig.GetLevelSkin.GetStyle("TimerStyle");

			// CollisionType 1 flashes the shuriken label, 2 flashes the timer, and any other value
			// flashes the points.
			if (ShurikenCollision.CollisionType == 1){
				ShurikenStyle.normal.textColor 	= color;
				ShurikenStyle.fontSize 			= 40;
				// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the restore is
				// held back.
				yield return new WaitForSeconds(1);
				ShurikenStyle.normal.textColor 	= new Color(1F, 0.927F, 0F);
				ShurikenStyle.fontSize 			= 30;
			}
			else if (ShurikenCollision.CollisionType == 2){
				TimerStyle.normal.textColor 	= color;
				TimerStyle.fontSize 			= 40;
				yield return new WaitForSeconds(1);
				TimerStyle.normal.textColor 	= new Color(1F, 0.927F, 0F);
				TimerStyle.fontSize 			= 30;
			}
			else{
				PointStyle.normal.textColor 	= color;
				PointStyle.fontSize 			= 40;
				yield return new WaitForSeconds(1);
				// The restored size and colour match what LevelConfig.Start sets.
				PointStyle.normal.textColor 	= new Color(1F, 0.927F, 0F);
				PointStyle.fontSize 			= 30;
			}
			
			// Moves the object back to a fixed resting position until the next hit.
			transform.position				= new Vector3(0, 0, -50);
		}
	}
	
	public virtual void Update() {
		StartCoroutine(ParticleScoreEffect(Color.white));
	}
	
	public virtual void Main() { }
}
