// Stand-in for Google Mobile Ads: no network; an ad loads at once as a blank placeholder, and showing,
// hiding or destroying it prints a line.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public abstract class Ad
	{
		readonly string kind;
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected Ad(string kind) { this.kind = kind; }

		protected void Print(string what) => Console.WriteLine(kind + " " + what);

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Print("loaded (blank placeholder)");
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;
		public void Show() => Print("shown");
		public void Destroy() => Print("destroyed");
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("Banner") { }
		public void Hide() => Print("hidden");
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base("Interstitial") { }
	}
}
