/*
 * Shows the two small top banners while this object is enabled and hides them again when it is
 * disabled.
 */
using UnityEngine;

public class BannerAds : MonoBehaviour {

	void OnEnable () 
	{
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
		AdsManager.Instance.ShowAdmobSmallBannerTopRight ();
	}

	void OnDisable()
	{
		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
	}
}
