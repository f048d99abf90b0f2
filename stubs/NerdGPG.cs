// Stand-in for the Play Games plug-in (GPGSocial and NerdGPG), a sign-in and leaderboard service
// that can't be reached here: the user signs in at once, and each board keeps its scores in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPGSocial : ISocialPlatform, ILocalUser {
	public bool SignInFails;	// only a test sets it, to make sign-in fail
	public bool authenticated;
	public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

	public ILocalUser localUser { get { return this; } }

	public void Authenticate(Action<bool> callback) {
		authenticated = !SignInFails;
		callback(authenticated);
	}

	public void ReportScore(long score, string board, Action<bool> callback) {
		if (authenticated) {
			if (!scores.ContainsKey(board)) scores[board] = new List<long>();
			scores[board].Add(score);
		}
		callback(authenticated);
	}

	public void ShowLeaderboardUI() {
		foreach (string board in scores.Keys) ShowBoard(board);
	}

	public void ShowBoard(string board) {
		IEnumerable<long> best = scores.ContainsKey(board) ? scores[board].OrderByDescending(s => s) : Enumerable.Empty<long>();
		Debug.Log("Leaderboard " + board + ": " + string.Join(", ", best));
	}
}

public class NerdGPG {
	static NerdGPG instance;

	public static NerdGPG Instance() { return instance ?? (instance = new NerdGPG()); }

	public void signOut() { ((GPGSocial)Social.Active).authenticated = false; }

	public void showLeaderBoards(string leaderboardID) { ((GPGSocial)Social.Active).ShowBoard(leaderboardID); }
}
