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
		MyStatic.LoadingScene=2;
		Application.LoadLevel(1);
	}
	// Use this for initialization
	void Start () {
        DriftPointText.text=Localization.Get("DriftPoint")+" : [ff9a19]"+MyStatic.DriftPoint.ToString("00");
		if(!Arena){
		string temp1=UseTimeText.text.ToString();
		temp1=temp1.Replace(Localization.Get("Time")+": ",string.Empty);
		TimeText.text=Localization.Get("Time")+" : [ff9a19]"+temp1;
		string temp2=temp1;
	     temp2=temp2.Replace(":",string.Empty);
	     temp2=temp2.Replace(" ",string.Empty);
		float f1=float.Parse(temp2);
		float v = PlayerPrefs.GetFloat("Track1BestTime", f1);
		string v2 = PlayerPrefs.GetString("Track1BestTimeText", temp1);
		if(MyStatic.BestTime==0){
		MyStatic.BestTime=f1;
		}else{
		if(MyStatic.BestTime>f1){
		MyStatic.BestTime=f1;
		}
		}
		if(f1<=v){
		PlayerPrefs.SetFloat("Track1BestTime", f1);
		PlayerPrefs.SetString("Track1BestTimeText", temp1);
	    BestTimeText.text="[54ff4b]"+Localization.Get("BestTime")+" : [ff9a19]"+temp1;
		}else{
	    BestTimeText.text="[54ff4b]"+Localization.Get("BestTime")+" : [ff9a19]"+v2;
		}
		}else{
		float v = PlayerPrefs.GetFloat("ArenaDriftPoint", MyStatic.DriftPoint);
		if(v>MyStatic.DriftPoint){
		BestTimeText.text="[54ff4b]"+Localization.Get("BestDrift")+" : [ff9a19]"+v.ToString("00");
		}else{
		MyScoreScript.SendScoreTrack2Automatic();
	    BestTimeText.text="[54ff4b]"+Localization.Get("BestDrift")+" : [ff9a19]"+MyStatic.DriftPoint.ToString("00");
		PlayerPrefs.SetFloat("ArenaDriftPoint", MyStatic.DriftPoint);
		}
		}
        float tempgold = PlayerPrefs.GetFloat("CurrentGold", 0f);
        PlayerPrefs.SetFloat("CurrentGold", (MyStatic.DriftPoint / 3) + tempgold);
		StartCoroutine(MyMethod());
		
		
		
        MyScoreScript.SendScoreTrack1Automatic();
				
		MyGoogleAds.Show();
					
					
		MyGoogleAds.ShowInterstitial();
	}
	IEnumerator MyMethod(){
		yield return new WaitForSeconds(1f);
		begincounter=MyStatic.DriftPoint;
		MyStatic.DriftPoint=0;
	}
	void FixedUpdate(){
	PointUpper(begincounter);
		begincounter=0;
	}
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
