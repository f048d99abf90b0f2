/*
 * On Start, optionally reconfigures and then loads the AdMobPlugin set in the inspector, each step
 * switched by its own flag.
 */
using UnityEngine;


[System.Serializable]
public class AdsConfig : MonoBehaviour
{


    public AdMobPlugin AdmobPluginPrefab;
    

    
    public bool BannerReconfigure=true;
    public bool BannerLoad=true;

	// Use this for initialization
	public virtual  void  Start (){
		if(BannerReconfigure	) AdmobPluginPrefab.Reconfigure();
		if(BannerLoad			) AdmobPluginPrefab.Load();
	}
	

    public virtual void Main() { }
}
