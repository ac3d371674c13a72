// Stand-in for the game's ads helper, which fronts the ad networks (Chartboost, AdMob, Leadbolt) and the
// store's links: each request prints one line naming it, and nothing is shown.
using UnityEngine;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public void ShowChartboost()
	{
		Debug.Log("ad: Chartboost interstitial");
	}

	public void ShowAdmobInterstitial()
	{
		Debug.Log("ad: AdMob interstitial");
	}

	public void InitializeAdmobInterstitial()
	{
		Debug.Log("ad: AdMob interstitial loaded");
	}

	public void ShowLeadboltAlert()
	{
		Debug.Log("ad: Leadbolt alert");
	}

	public void RateUs()
	{
		Debug.Log("store: rate this game");
	}

	public void LoadMoreFun()
	{
		Debug.Log("store: more games");
	}
}
