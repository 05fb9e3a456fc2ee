using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;


public class ShowAds : MonoBehaviour {
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;

	// Use this for initialization
	void Start () 
	{

		RequestInterstitial ();

		RequestRewardBasedVideo ();
	}
	private void RequestRewardBasedVideo()
	{
		
		#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "UNEXPECTED_PLATFORM";
		#endif

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	}
	private void RequestInterstitial()
	{ 
		#if UNITY_ANDROID
		string adUnitId = "cc pub 3703735296328942 id/2063025714";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "UNEXPECTED_PLATFORM";
		#endif

		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	public void ShowInterstitial(){
		if (rewardBasedVideo.IsLoaded()) {
			rewardBasedVideo.Show();
			RequestRewardBasedVideo();
		} else {
			interstitial.Show ();
			RequestInterstitial ();
		}
	}
	public void requestInterstitial(){
		RequestInterstitial ();
		RequestRewardBasedVideo ();
	}
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		
	}
}
