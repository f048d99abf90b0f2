/*
 * Each frame, eases this object toward a point height above and distance behind target in target's
 * local frame, and either eases its rotation toward target or snaps to face it.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour {
	
	public Transform target;
	
	public float distance = 3.0f;
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public float rotationDamping = 10.0f;
 
 
	// Update is called once per frame
	public void Update () {
		Vector3 wantedPosition = target.TransformPoint(0, height, -distance);
		// At 60 fps with damping 5, each frame closes about 8% of the remaining gap.
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		
		if (smoothRotation) {
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else transform.LookAt (target, target.up);
	}
	
	public void Main () {
		
	}
}
