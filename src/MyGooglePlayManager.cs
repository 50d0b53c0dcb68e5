/*
 * Manages Google Play Games sign-in, leaderboard display and score reporting. Start activates the
 * platform. In scene 0, it signs in automatically if an earlier sign-in succeeded; otherwise it
 * shows the sign-in button. Authenticate blocks overlapping calls. After a successful sign-in, it
 * can post the track 1 score and open the leaderboard, then stores the auto-login flag and hides
 * the button.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class MyGooglePlayManager : MonoBehaviour {
	
	private bool mAuthenticating = false;
	public GameObject GooglePlayButton;
	
	string	Track1LeaderBoard = "TRACK1_LEADERBOARD_ID";
	string	Track2LeaderBoard = "TRACK2_LEADERBOARD_ID";
	
	void Start(){
		PlayGamesPlatform.Activate ();
		if (Application.loadedLevel == 0) {
			int GooglePlayAutoLogin = PlayerPrefs.GetInt ("GooglePlayAutoLogin", 0);
			if (!Authenticated) { 
				if (GooglePlayAutoLogin == 1) {
					Authenticate ();
				}
				else {
					if (GooglePlayButton) {
						GooglePlayButton.SetActive (true);
					}
				}
			}
			else {
				if (GooglePlayButton) {
					GooglePlayButton.SetActive (false);
				}
			}
		}
	}
	
	
	public void ShowTrack1HighScore() {  
		if (Authenticated) {
			Social.Active.ShowLeaderboardUI();
		}
		else {
			// Signing in with both flags makes the callback post the score and call this method
			// again, which then opens the leaderboard.
			Authenticate(true,true);
		}
	}
	
	public void SendScoreTrack1Automatic() {
		if (Authenticated && MyStatic.BestTime != 0) {
			// The cast applies before the multiply, so a BestTime of 12.7 becomes 12 and is
			// reported as 120.
			Social.ReportScore((int)MyStatic.BestTime*10, Track1LeaderBoard, (bool success) => { }); 
		}
	}
	
	public void SendScoreTrack2Automatic() {
		if (Authenticated && MyStatic.DriftPoint != 0) {
			Social.ReportScore((int)MyStatic.DriftPoint, Track2LeaderBoard, (bool success) => { }); 
		}
	}
	 
	public void Authenticate(bool SendScore = false, bool ShowScore = false) {

		if (Authenticated || mAuthenticating) {
			Debug.LogWarning("Ignoring repeated call to Authenticate().");
			return;
		}
		// The flag is cleared in the callback whether or not sign-in succeeded, so a failed
		// attempt can be retried. Auto-login is stored only on success.
		mAuthenticating = true;
		Social.localUser.Authenticate( (bool success) => {
			mAuthenticating = false;
			if (success) {
				if(SendScore)
					SendScoreTrack1Automatic();
				if(ShowScore)
					ShowTrack1HighScore();
				PlayerPrefs.SetInt ("GooglePlayAutoLogin", 1);
				if (GooglePlayButton) {
					GooglePlayButton.SetActive (false);
				}
			}
		});
	}
	public bool Authenticated {
		get  {
			return Social.Active.localUser.authenticated;
		}
	}
	
	public bool Authenticating {
		get {
			return mAuthenticating;
		}
	}
	
	public void RateIt() {
		Application.OpenURL ("http://play.google.com/store/apps/details?id=com.bravilin.driftunderground");
	}
}
