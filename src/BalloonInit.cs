/*
 * Spawns balloons on a timer. Start schedules CreateBalloon to repeat, and each call clones
 * BalloonPrefab, makes its text white through ColorManager, and places it just past the right edge
 * of the screen at a random height and depth.
 */
using UnityEngine;

[System.Serializable]
public class BalloonInit : MonoBehaviour {
	
	public GameObject				BalloonPrefab;
    private GameObject				instanceBalloon;

    public float start_time_seconds	= 1f;
	public float repeat_seconds_min	= 1f;	
	public float repeat_seconds_max	= 2f;
	public float min_y				= 0.3f;	
	public float max_y				= 0.87f;
	
	public float depth_min;
	public float depth_max;
	
    private	float	repeat_seconds_random;
	private float	random_depth;
    private	float	random_y;
	
	private Vector3 DestroyPos;
	
	private GameObject MainCamera;

    public virtual  void  Start (){
		
		// The interval is picked once in the range, and is fixed for the whole scene.
		repeat_seconds_random		= Random.Range(repeat_seconds_min, repeat_seconds_max);
		// CreateBalloon is invoked by its name string, so renaming the method silently stops
		// spawning.
		InvokeRepeating("CreateBalloon", start_time_seconds, repeat_seconds_random);

    }

    public virtual  void  CreateBalloon (){
		
		
		random_depth	= Random.Range(depth_min, depth_max);
		random_y		= Random.Range(min_y, max_y);

        // ColorManager expects a TextMesh on the clone or on one of its children.
        instanceBalloon = (GameObject)Instantiate(BalloonPrefab, BalloonPrefab.transform.position, Quaternion.Euler(1, 1, 1));
		ColorManager.SetObjectsTextColor(instanceBalloon, Color.white);

		// Viewport x 1.05 lies just beyond the right edge, the y range runs from low on the screen
		// to near the top, and z is the distance from the camera in world units.
		Vector3 viewportPosition	= new Vector3(1.05F, random_y, random_depth);
		
		instanceBalloon.transform.position = Camera.main.ViewportToWorldPoint(viewportPosition);	//ajusta a toda a tela

    }
	
	public virtual void Update() { } 
	
	
	
    public virtual void Main() { }
}
