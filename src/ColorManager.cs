using UnityEngine;



[System.Serializable]
public class ColorManager : MonoBehaviour {

    public virtual void Start() { }
	
	public virtual void Update() { }
	
	/// <summary>
	/// This colors the first TextMesh found in the scene, not necessarily one on the given object.
	/// </summary>
	public static void SetObjectsTextColor (GameObject GameObjectToColored, Color newcolor){
        var txtmsh = (TextMesh)FindObjectOfType(typeof(TextMesh));
        txtmsh.color = newcolor;
	}
	
	public virtual void Main() { }
}
