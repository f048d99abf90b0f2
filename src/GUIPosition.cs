using UnityEngine;

[System.Serializable]
public class GUIPosition : MonoBehaviour
{
    [System.NonSerialized]
    public new static int MiddleWidth = (int)(GUISizer.WIDTH/2 - 100);

    [System.NonSerialized]
    public new static int MiddleHeight = (int)(GUISizer.HEIGHT/2 - 100);

    public virtual void Main() { }
}
