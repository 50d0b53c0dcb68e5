/*
 * Manages a mobile ads banner and interstitial for each scene, unless the stored "seko" flag
 * equals 1. The banner and the ShowBaner flag are static, so the banner is requested once and
 * reused across scene loads. Start then decides per scene index whether to load an interstitial
 * and whether to show or hide the banner. In scene 2 a loaded interstitial is shown at once, with
 * an even chance.
 */
using UnityEngine;

public class GoogleMobileAdsScript : MonoBehaviour
{
	public static GoogleMobileAds.Api.BannerView bannerView=null;
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	/// <summary>
	/// Stays true once the banner has been requested, which stops later Awake calls from creating
	/// another one.
	/// </summary>
	public static bool ShowBaner;
	public bool BuyAdsNotShow=false;
	private void Awake()
	{
	int adsstatu=PlayerPrefs.GetInt("seko",0);
		if(adsstatu==1)
			{		
				BuyAdsNotShow=true;
			}
			
			if(!BuyAdsNotShow && !ShowBaner)
				{
				 RequestBanner();
				 ShowBaner=true;		
				}
			
	}
	

	
	void Start()
	{

			// Interstitials load in scenes 2, 4 and 5, and the banner is hidden in scenes 0, 4 and
			// 5.
			if(!BuyAdsNotShow)
			{
				if(Application.loadedLevel==2 ||Application.loadedLevel==4 ||Application.loadedLevel==5)
				{RequestInterstitial();}
			
			if(Application.loadedLevel==4 ||Application.loadedLevel==0 || Application.loadedLevel==5 )
			Hide();
			else
			Show();
			}
	}

	/// <summary>
	/// Releases this scene's interstitial when the object is destroyed on a scene change.
	/// </summary>
	void OnDestroy()
	{
		if(interstitial!=null)
		interstitial.Destroy();
	}

/// <summary>
/// Turns ads off for this instance and destroys the shared banner.
/// </summary>
public void DisableAds()
{
	if(!BuyAdsNotShow)
	{
	BuyAdsNotShow=true;	
	bannerView.Destroy();
	}
}
	
public void Hide()
{

// Does nothing unless ads are on and the banner exists.
if(!BuyAdsNotShow)
if(ShowBaner)
bannerView.Hide();
}


public void Show()
{

	if(!BuyAdsNotShow)
	if(ShowBaner)
	bannerView.Show();
}


	public void RequestBanner()
	{

		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";


		// A smart banner docked at the bottom; the handlers only print events.
		bannerView = new GoogleMobileAds.Api.BannerView(adUnitId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		bannerView.LoadAd(createAdRequest());
	}


	
	private void RequestInterstitial()
	{

		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
		interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		interstitial.LoadAd(createAdRequest());
	}

	private GoogleMobileAds.Api.AdRequest createAdRequest()
	{
	return new GoogleMobileAds.Api.AdRequest.Builder().Build();
	}




	public void ShowInterstitial()
	{
		if(!BuyAdsNotShow)
		{
			int reklamgonder=0;
			// The integer Range excludes its upper bound, so this yields 1 or 2 and the ad is
			// shown half the time.
			reklamgonder=Random.Range(1,3);
		
			if(reklamgonder==2)
			{
				// Shows only if loading has finished; otherwise the call does nothing.
				if(	interstitial.IsLoaded())
				{
				interstitial.Show();
				
				}
			}

		}
	}
	
	
	
	#region Banner callback handlers
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
	    print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
	{
	    print("HandleFailedToReceiveAd event received with message: "
	                        + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
	    print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
	    print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
	    print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
	    print("HandleAdLeftApplication event received");
	}
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
	
	// Only scene 2 shows the ad as soon as it loads; in other scenes ShowInterstitial is left to
	// other callers.
	if(Application.loadedLevel==2)
		ShowInterstitial();
	
	}
	
	public void HandleInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
	{

	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{

		
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{

	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{

	}
	#endregion


}
