using UnityEngine;



[System.Serializable]
public class ColorManager : MonoBehaviour {

    public virtual void Start() { }
	
	public virtual void Update() { }
	
	/// <summary>
	/// This colors the TextMesh on the given object or under it.
	/// </summary>
	public static void SetObjectsTextColor (GameObject GameObjectToColored, Color newcolor){
        var textMesh = (TextMesh)GameObjectToColored.GetComponentInChildren(typeof(TextMesh));
        textMesh.color = newcolor;
	}
	
	public virtual void Main() { }
}
