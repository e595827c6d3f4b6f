// Stand-in for AdmobAd, the ads plug-in (not rebuilt): it prints what it does and answers at once,
// as if the ad closed straight away.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instantie = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instantie;
	}

	public void LoadInterstitialAd(bool isTesting)
	{
		Debug.Log("ad: interstitial loaded");
		Stuur("InterstitialLoaded");
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("ad: interstitial shown and closed");
		Stuur("InterstitialShowed");
	}

	static void Stuur(string bericht)
	{
		foreach (GameObject g in GameObject.alle.ToArray()) if (g.activeInHierarchy) g.SendMessage(bericht);
	}
}
