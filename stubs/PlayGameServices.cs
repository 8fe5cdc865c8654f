// Plain stand-in for the Play Game Services plug-in (sign-in and leaderboards): no service is
// reached; sign-in succeeds unless offline is set, and scores are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GPGScore {
	public string leaderboardId;
	public long value;
}

public static class GPGManager {
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	public static event Action licenseCheckFailedEvent;
	public static event Action<string> profileImageLoadedAtPathEvent;
	public static event Action userSignedOutEvent;
	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	public static event Action<string, string> loadScoresFailedEvent;
	public static event Action<List<GPGScore>> loadScoresSucceededEvent;

	internal static void SignedIn(string id) { if(authenticationSucceededEvent != null) authenticationSucceededEvent(id); }
	internal static void SignInFailed(string error) { if(authenticationFailedEvent != null) authenticationFailedEvent(error); }
	internal static void Submitted(string id, Dictionary<string, object> report) { if(submitScoreSucceededEvent != null) submitScoreSucceededEvent(id, report); }
	internal static void SubmitFailed(string id, string error) { if(submitScoreFailedEvent != null) submitScoreFailedEvent(id, error); }
}

public static class PlayGameServices {
	public static bool signedIn;
	public static bool offline;
	// Best score per leaderboard.
	public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	static bool debugLog;

	public static void enableDebugLog(bool enabled) { debugLog = enabled; }
	public static bool isSignedIn() { return signedIn; }

	/// <summary>
	/// Events fire at once, inside this call; the plug-in raises them later, from a native
	/// callback.
	/// </summary>
	public static void authenticate() {
		if(offline) {
			GPGManager.SignInFailed("offline");
			return;
		}
		signedIn = true;
		GPGManager.SignedIn("player");
	}

	public static void submitScore(string leaderboardId, long score) {
		if(debugLog) Debug.Log("submitScore " + leaderboardId + " " + score);
		if(string.IsNullOrEmpty(leaderboardId)) {
			GPGManager.SubmitFailed(leaderboardId, "no leaderboard");
			return;
		}
		long best;
		if(!scores.TryGetValue(leaderboardId, out best) || score > best) scores[leaderboardId] = score;
		GPGManager.Submitted(leaderboardId, new Dictionary<string, object> { { "score", score } });
	}

	public static void showLeaderboards() {
		Debug.Log("showLeaderboards: " + string.Join(", ", scores.Keys));
	}
}

namespace Prime31 {
	public static class Utils {
		public static void logObject(object obj) { Debug.Log(obj); }
	}
}
