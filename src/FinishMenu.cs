/*
 * Fills the end-of-race screen, saves best results and gold to PlayerPrefs, submits scores, shows
 * ads and animates the earned gold. On a track, the time is read back from a label and compared
 * with the saved best; in the arena, drift points are compared instead. Start begins a coroutine
 * that later hands the drift total to FixedUpdate for the counting animation.
 */
using UnityEngine;
using System.Collections;

public class FinishMenu : MonoBehaviour {
	public UILabel UseTimeText;
	public UILabel TimeText;
    public UILabel DriftPointText;
    public UILabel DriftGoldText;
	public UILabel BestTimeText;
	
	public MyGooglePlayManager MyScoreScript;
	
	public GoogleMobileAdsScript MyGoogleAds;
	public bool Arena;
	
	float current_tick;
	float tick_count;
	float total_tick;
	float begincounter;
	float show_tick;
	/// <summary>
	/// Reloads the track (scene 4) or the arena (scene 5) after a one-second delay.
	/// </summary>
	public void Retry(){
		if(!Arena){
		Invoke("StartTrack1",1f);
		}else{
		Invoke("StartTrackArena",1f);
		}
	}
	public void MainMenu(){
		Invoke("GoMainMenu",0.5f);
	}
	void StartTrack1(){
		Application.LoadLevel(4);
	}
	void StartTrackArena(){
		Application.LoadLevel(5);
	}
	void GoMainMenu(){
		// LoadingScene is set before scene 1 is loaded.
		MyStatic.LoadingScene=2;
		Application.LoadLevel(1);
	}
	// Use this for initialization
	void Start () {
        DriftPointText.text=Localization.Get("DriftPoint")+" : [ff9a19]"+MyStatic.DriftPoint.ToString("00");
		if(!Arena){
		// The displayed time, minus its Time prefix, is reduced to digits: "1:23" becomes "123"
		// and is parsed as 123.
		string timeText=UseTimeText.text;
		timeText=timeText.Replace(Localization.Get("Time")+": ",string.Empty);
		TimeText.text=Localization.Get("Time")+" : [ff9a19]"+timeText;
		string timeDigits=timeText;
	     timeDigits=timeDigits.Replace(":",string.Empty);
	     timeDigits=timeDigits.Replace(" ",string.Empty);
		float time=float.Parse(timeDigits);
		// With no saved best, the current time is used as the default, so the first finish is
		// saved.
		float best = PlayerPrefs.GetFloat("Track1BestTime", time);
		string bestText = PlayerPrefs.GetString("Track1BestTimeText", timeText);
		// A BestTime of 0 means no session best is set yet.
		if(MyStatic.BestTime==0){
		MyStatic.BestTime=time;
		}else{
		if(MyStatic.BestTime>time){
		MyStatic.BestTime=time;
		}
		}
		// Equal times also overwrite the saved best.
		if(time<=best){
		PlayerPrefs.SetFloat("Track1BestTime", time);
		PlayerPrefs.SetString("Track1BestTimeText", timeText);
	    BestTimeText.text="[54ff4b]"+Localization.Get("BestTime")+" : [ff9a19]"+timeText;
		}else{
	    BestTimeText.text="[54ff4b]"+Localization.Get("BestTime")+" : [ff9a19]"+bestText;
		}
		}else{
		// In the arena, a higher score is better; the default is the current score, so a first run
		// is saved and submitted.
		float best = PlayerPrefs.GetFloat("ArenaDriftPoint", MyStatic.DriftPoint);
		if(best>MyStatic.DriftPoint){
		BestTimeText.text="[54ff4b]"+Localization.Get("BestDrift")+" : [ff9a19]"+best.ToString("00");
		}else{
		MyScoreScript.SendScoreTrack2Automatic();
	    BestTimeText.text="[54ff4b]"+Localization.Get("BestDrift")+" : [ff9a19]"+MyStatic.DriftPoint.ToString("00");
		PlayerPrefs.SetFloat("ArenaDriftPoint", MyStatic.DriftPoint);
		}
		}
        float tempgold = PlayerPrefs.GetFloat("CurrentGold", 0f);
        // One third of the drift points is added to the saved gold: 300 points adds 100.
        PlayerPrefs.SetFloat("CurrentGold", (MyStatic.DriftPoint / 3) + tempgold);
		StartCoroutine(BeginGoldCount());
		
		
		
        MyScoreScript.SendScoreTrack1Automatic();
				
		MyGoogleAds.Show();
					
					
		MyGoogleAds.ShowInterstitial();
	}
	/// <summary>
	/// After one second, the total moves to begincounter and DriftPoint is cleared; FixedUpdate
	/// passes it to PointUpper once and then zeroes it.
	/// </summary>
	IEnumerator BeginGoldCount(){
		yield return new WaitForSeconds(1f);
		begincounter=MyStatic.DriftPoint;
		MyStatic.DriftPoint=0;
	}
	void FixedUpdate(){
	PointUpper(begincounter);
		begincounter=0;
	}
	/// <summary>
	/// Each call adds current_tick/50 to total_tick and a third of that to show_tick. With 300
	/// points, each step is 6, the label rises by 2, and after about 50 steps it shows 100. The
	/// counters then reset, but show_tick keeps its value.
	/// </summary>
	void PointUpper(float v){
	 current_tick+=v;
	 if(total_tick<current_tick){
	 tick_count=current_tick/50;
	 show_tick+= tick_count/3;
	 DriftGoldText.text="[ff9a19]"+show_tick.ToString("00");
	 total_tick+=tick_count;
	 }else{
	 total_tick=0f;
	 tick_count=0f;
	 current_tick=0f;
	 }
	}
}
