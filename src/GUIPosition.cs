/*
 * Shared offsets, worked out once on first use: half the GUISizer reference width and height,
 * minus 100.
 */
using UnityEngine;

[System.Serializable]
public class GUIPosition : MonoBehaviour
{
    [System.NonSerialized]
    public static int MiddleWidth = (int)(GUISizer.WIDTH/2 - 100);

    [System.NonSerialized]
    public static int MiddleHeight = (int)(GUISizer.HEIGHT/2 - 100);

    public virtual void Main() { }
}
