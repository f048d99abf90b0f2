/*
 * Static clean-up helpers. Each scans the active GameObjects and destroys those whose tag begins
 * with a given prefix, so any tag starting with "Balloon", for example, matches.
 */
using UnityEngine;



[System.Serializable]
public class DestroyObjects : MonoBehaviour {

    public virtual void Start() { }
	
	public static void BalloonsAndShurikens (){

		object[] obj = FindObjectsOfType(typeof(GameObject));
		
		foreach (GameObject found in obj){ 
            // Destroy takes effect at the end of the frame, so the loop can keep reading the
            // array.
            if (found.tag.StartsWith("Balloon") || found.tag.StartsWith("Shuriken") || found.tag.StartsWith("PointLabelClone"))
                Destroy(found);
        }
	}
	
	public static void Particles (){

		object[] obj = FindObjectsOfType(typeof(GameObject));
		
		foreach (GameObject found in obj){ 
            if (found.tag.StartsWith("Particle"))
                Destroy(found);
        }
	}
	
	
	public virtual void Update() { }
	
	public virtual void Main() { }
}
