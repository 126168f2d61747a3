// Stand-in for the ad service's AdsManager (an outside ad SDK, not rebuilt): it keeps which banners
// are up and the last full-screen ad asked for, and prints a line for each ad shown or hidden.
// No money, no network.
using System;
using System.Collections.Generic;

public enum AdsTypeAndDefaultSetting { Pause, levelcomplete }

public class AdsManager
{
	public static AdsManager Instance = new AdsManager ();
	public HashSet<string> banners = new HashSet<string> ();
	public string lastFullScreenAd;

	void Banner (string banner, bool show)
	{
		if (show ? banners.Add (banner) : banners.Remove (banner))
			Console.WriteLine ((show ? "ad shown: " : "ad hidden: ") + banner);
	}

	void FullScreen (string ad)
	{
		lastFullScreenAd = ad;
		Console.WriteLine ("ad shown: " + ad);
	}

	public void ShowAdmobSmallBannerTopLeft () { Banner ("small banner top left", true); }
	public void ShowAdmobSmallBannerTopRight () { Banner ("small banner top right", true); }
	public void HideAdmobSmallBannerAtTopLeft () { Banner ("small banner top left", false); }
	public void HideAdmobSmallBannerAtTopRight () { Banner ("small banner top right", false); }
	public void ShowAdmobLargeBannerAtBottomRight () { Banner ("large banner bottom right", true); }
	public void HideAdmobLargeBannerAtBottomRight () { Banner ("large banner bottom right", false); }
	public void HideAdmobLargeBannerAtBottomLeft () { Banner ("large banner bottom left", false); }
	public void ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting type) { FullScreen (type + " ad"); }
	public void ShowLevelFailedAds () { FullScreen ("level failed ad"); }
}
