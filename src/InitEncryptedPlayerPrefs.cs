/*
 * On Start, sets the key list that EncryptedPlayerPrefs uses for later encrypted reads and writes.
 */
using UnityEngine;



[System.Serializable]
public class InitEncryptedPlayerPrefs : MonoBehaviour 
{
    public virtual void Start()
    {
        EncryptedPlayerPrefs.keys = new[] { "ENCRYPTION_KEY_1", "ENCRYPTION_KEY_2", "ENCRYPTION_KEY_3", "ENCRYPTION_KEY_4", "ENCRYPTION_KEY_5" };
    }

    public virtual void Update() { }
    
    public virtual void Main() { }
}
