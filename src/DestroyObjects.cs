using UnityEngine;



[System.Serializable]
public class DestroyObjects : MonoBehaviour {

    public virtual void Start() { }
	
	/// <summary>
	/// Matching uses tag prefixes, so any tag starting with these words is also destroyed.
	/// </summary>
	public static void BalloonsAndShurikens (){

		object[] obj = FindObjectsOfType(typeof(GameObject));
		
		// The cast assumes every found object is a GameObject, which holds since the search is by
		// that type.
		foreach (GameObject oo in obj){ 
            if (oo.tag.StartsWith("Balloon") || oo.tag.StartsWith("Shuriken") || oo.tag.StartsWith("PointLabelClone"))
                Destroy(oo);
        }
	}
	
	public static void Particles (){

		object[] obj = FindObjectsOfType(typeof(GameObject));
		
		foreach (GameObject oo in obj){ 
            if (oo.tag.StartsWith("Particle"))
                Destroy(oo);
        }
	}
	
	
	public virtual void Update() { }
	
	public virtual void Main() { }
}
