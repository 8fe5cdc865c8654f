/*
 * Static wrapper around Play Game Services leaderboards. ShowAllLeaderboards and SubmitScore raise
 * fProcessing, and when the player is not signed in they park the request in nextAction and start
 * authentication. GPGManager callbacks then finish the request: a successful sign-in replays the
 * parked request, and submit callbacks settle the flags. Callers poll fProcessing and
 * fProcessSuccess for the outcome.
 */
using UnityEngine;
using System.Collections.Generic;

public class GLeaderboard : MonoBehaviour {
	public static bool isSigned = false;
	/// <summary>
	/// True while a request awaits its result; once it drops back to false, fProcessSuccess holds
	/// the outcome.
	/// </summary>
	public static bool fProcessing = false;
	public static bool fProcessSuccess = false;
	
	public static string NEXTACTION_SHOW = "ShowLeaderboard";
	public static string NEXTACTION_SUBMIT = "SubmitScore";
	public static string NEXTACTION_NONE = "NextActonNone";
	
	/// <summary>
	/// Holds the request to run again once sign-in succeeds. OnNextAction reads and clears it.
	/// </summary>
	public static string nextAction = NEXTACTION_NONE;
	public static string leaderboardID = string.Empty;
	public static int Score = 0;
	
	/// <summary>
	/// Set by Init. Both public entry points call Init on first use, so the handlers are subscribed
	/// before any request.
	/// </summary>
	private static bool fInited = false;
	
	
	/// <summary>
	/// Subscribes the static handlers to GPGManager events; OnDisable removes exactly the same set.
	/// </summary>
	private static void Attatch()
	{
 // Listen to all events
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;
		GPGManager.licenseCheckFailedEvent += licenseCheckFailedEvent;
		GPGManager.profileImageLoadedAtPathEvent += profileImageLoadedAtPathEvent;
		GPGManager.userSignedOutEvent += userSignedOutEvent;
		
		GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
		
		GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
	}
	
	
	static void OnDisable()
	{
		// Remove all the event handlers
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GPGManager.licenseCheckFailedEvent -= licenseCheckFailedEvent;
		GPGManager.profileImageLoadedAtPathEvent -= profileImageLoadedAtPathEvent;
		GPGManager.userSignedOutEvent -= userSignedOutEvent;
		
		GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
		
		GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
	}
	
	#region Event listeners
	
	/// <summary>
	/// Leaves the flags alone and replays the parked request, which sets them itself.
	/// </summary>
	static void authenticationSucceededEvent( string param )
	{
		Debug.Log( "SignIn Succes!" );
		
		OnNextAction();
	}
	
	
	/// <summary>
	/// Ends the pending request as failed, but leaves nextAction as it was, so a later successful
	/// sign-in still replays it.
	/// </summary>
	static void authenticationFailedEvent( string error )
	{
		Debug.Log( "SignIn Failed!" );
		
		fProcessing = false;
		fProcessSuccess = false;
	}
	
	
	static void licenseCheckFailedEvent()
	{
		Debug.Log( "licenseCheckFailedEvent" );
	}
	
	
	static void profileImageLoadedAtPathEvent( string path )
	{
		Debug.Log( "profileImageLoadedAtPathEvent: " + path );
	}
	
	
	static void userSignedOutEvent()
	{
		Debug.Log( "userSignedOutEvent" );
	}
	
	
	static void submitScoreFailedEvent( string leaderboardId, string error )
	{
		Debug.Log( "Submitting failed!" );
		
		fProcessing = false;
		fProcessSuccess = false;
	}
	
	
	/// <summary>
	/// Ends a request started by SubmitScore, whether it was called directly or replayed after
	/// sign-in.
	/// </summary>
	static void submitScoreSucceededEvent( string leaderboardId, Dictionary<string,object> scoreReport )
	{
		Debug.Log( "Submitting success!" );
		
		fProcessing = false;
		fProcessSuccess = true;
	}
	
	
	/// <summary>
	/// The load-score callbacks only log, and they do not change any flags.
	/// </summary>
	static void loadScoresFailedEvent( string leaderboardId, string error )
	{
		Debug.Log( "loadScoresFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error );
	}
	
	
	static void loadScoresSucceededEvent( List<GPGScore> scores )
	{
		Debug.Log( "loadScoresSucceededEvent" );
		Prime31.Utils.logObject( scores );
	}

	#endregion
	
	
	public static void Init()
	{
		PlayGameServices.enableDebugLog( true );
		Attatch();
		
		// Discards any request that was parked before initialisation.
		nextAction = NEXTACTION_NONE;

		fInited = true;
	}
	
	public static void ShowAllLeaderboards()
	{
		if( !fInited )
			Init();
		
		fProcessing = true;
		fProcessSuccess = false;
		
		// When not signed in, fProcessing stays true until a sign-in callback either fails it or
		// replays this call.
		if( !PlayGameServices.isSignedIn() )
		{
			nextAction = NEXTACTION_SHOW;
			PlayGameServices.authenticate();
		}
		else
		{
			// Counted as successful as soon as it is called, because no callback here reports the
			// outcome of showing leaderboards.
			PlayGameServices.showLeaderboards();
			fProcessing = false;
			fProcessSuccess = true;		
		}
	}
	
	public static void SubmitScore( string curleaderboardID, int curScore )
	{
		if( !fInited )
			Init();
		
		fProcessing = true;
		fProcessSuccess = false;
		
		// Stored so that OnNextAction can resubmit the same score after sign-in.
		leaderboardID = curleaderboardID;
		Score = curScore;
				
		if( !PlayGameServices.isSignedIn() )
		{
			nextAction = NEXTACTION_SUBMIT;
			PlayGameServices.authenticate();
		}
		else
		{
			// fProcessing stays true until submitScoreSucceededEvent or submitScoreFailedEvent
			// fires.
			PlayGameServices.submitScore(curleaderboardID, Score );
		}
	}
	
	/// <summary>
	/// Clears nextAction before replaying, so that SUBMIT becomes NONE and then
	/// SubmitScore(leaderboardID, Score) runs with the stored values.
	/// </summary>
	private static void OnNextAction()
	{
		if( nextAction == NEXTACTION_NONE )
			return;
		else if(nextAction == NEXTACTION_SUBMIT)
		{
			nextAction = NEXTACTION_NONE;
			SubmitScore(leaderboardID, Score);
		}
		else if(nextAction == NEXTACTION_SHOW)
		{
			nextAction = NEXTACTION_NONE;
			ShowAllLeaderboards();
		}
		
			
	}
}
