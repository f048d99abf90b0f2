using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
		gameObject.audio.Play();
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void Main () {
		
	}
}
