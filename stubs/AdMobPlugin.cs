// Stand-in for the AdMob plug-in, an ad service that can't be had here: it keeps its banner's
// state and logs each change.
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	public bool configured;
	public bool visible;

	public void Reconfigure() {
		configured = true;
		Debug.Log("AdMob: banner configured");
	}

	public void Load() {
		visible = true;
		Debug.Log("AdMob: banner loaded");
	}

	public void Hide() {
		visible = false;
		Debug.Log("AdMob: banner hidden");
	}
}
