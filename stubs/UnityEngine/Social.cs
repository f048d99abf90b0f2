// Stand-in for the Unity engine's social API, which can't be had here: Social forwards every call
// to the platform in Social.Active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

public static class Social {
	public static ISocialPlatform Active;
	public static ILocalUser localUser { get { return Active.localUser; } }
	public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
}
}

namespace UnityEngine.SocialPlatforms {

public interface ISocialPlatform {
	ILocalUser localUser { get; }
	void ReportScore(long score, string board, Action<bool> callback);
	void ShowLeaderboardUI();
}

public interface ILocalUser {
	void Authenticate(Action<bool> callback);
}
}
