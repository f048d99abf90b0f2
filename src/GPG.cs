/*
 * A static wrapper over Unity's Social API. Activate installs GPGSocial as Social.Active, so the
 * later Social calls go through it. Every other call except SignOut first authenticates the local
 * user and acts only inside the success callback. The string fields are the leaderboard
 * identifiers passed to ReportScore and to the leaderboard views.
 */
using System;
using UnityEngine.SocialPlatforms;


[System.Serializable]
public class GPG : UnityEngine.MonoBehaviour
{

    [System.NonSerialized]
    public static bool CHECK_SIGNIN;

    [System.NonSerialized]
    public static string TIMER_MODE_HIGH_SCORE		= "LEADERBOARD_ID_TIMER_MODE_HIGH_SCORE";

    [System.NonSerialized]
    public static string MATCH_MODE_HIGH_LEVEL		= "LEADERBOARD_ID_MATCH_MODE_HIGH_LEVEL";

    [System.NonSerialized]
    public static string MATCH_MODE_HIGH_SCORE		= "LEADERBOARD_ID_MATCH_MODE_HIGH_SCORE";

    [System.NonSerialized]
    public static string PROGRESSIVE_MODE_HIGH_LEVEL	= "LEADERBOARD_ID_PROGRESSIVE_MODE_HIGH_LEVEL";

    [System.NonSerialized]
    public static string PROGRESSIVE_MODE_HIGH_SCORE	= "LEADERBOARD_ID_PROGRESSIVE_MODE_HIGH_SCORE";

    public static void Activate()
    {
        UnityEngine.Social.Active = new GPGSocial();
    }

    public static void SignIn()
    {
        // CHECK_SIGNIN is written only when this callback runs, so reading it right after SignIn
        // can still give the previous result.
        UnityEngine.Social.localUser.Authenticate(new Action<bool>((bool success) =>
        {
            if (success)
                CHECK_SIGNIN = true;
            else
                CHECK_SIGNIN = false;
        }));
    }

    public static void SignOut()
    {
        // Skips Social and signs out through the NerdGPG singleton, leaving CHECK_SIGNIN
        // unchanged.
        NerdGPG.Instance().signOut();
    }


    /// <summary>
    /// This overload opens the generic Social leaderboard view, while the overload taking an ID
    /// goes through NerdGPG.
    /// </summary>
    public static void ShowLeaderboardUI()
    {
        UnityEngine.Social.localUser.Authenticate(new Action<bool>((bool success) =>
        {
            if (success)
                UnityEngine.Social.ShowLeaderboardUI();
        }));
    }

    public static void ShowLeaderboardUI(string leaderboardID)
    {
        UnityEngine.Social.localUser.Authenticate(new Action<bool>((bool success) =>
        {
            if (success)
                NerdGPG.Instance().showLeaderBoards(leaderboardID);
        }));
    }
    
    public static void ReportScore(long score, string leaderboardID)
    {
        UnityEngine.Social.localUser.Authenticate(new Action<bool>((bool success) =>
        {
            if (success)
            {
                // The send result is ignored and the board opens without waiting for it, so the
                // new score may not show yet.
                UnityEngine.Social.ReportScore(score, leaderboardID, (bool sent) => { });

                NerdGPG.Instance().showLeaderBoards(leaderboardID);
            }
        }));
    }

    public static void ReportLevelAndScore(object highlevel, long highscore, string leaderboardIDLevel, string leaderboardIDScore)
    {
        UnityEngine.Social.localUser.Authenticate(new Action<bool>((bool success) =>
        {
            if (success)
            {
                // highlevel arrives as an object and is unboxed to long by Boo's runtime helper
                // before it is reported.
                UnityEngine.Social.ReportScore(Boo.Lang.Runtime.RuntimeServices.UnboxInt64(highlevel), leaderboardIDLevel, (bool sent) => { });
                UnityEngine.Social.ReportScore(highscore, leaderboardIDScore, (bool sent) => { });

                UnityEngine.Social.ShowLeaderboardUI();
            }
        }));
    }
    
    public virtual void Main() { }
}
