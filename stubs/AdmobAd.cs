// Stand-in for the ad service: logs what is asked and shows no ad.
using UnityEngine;

public class AdmobAd {
	static AdmobAd instance = new AdmobAd ();
	public static AdmobAd Instance () => instance;
	public void Init (string id) { Debug.Log ("AdmobAd.Init " + id); }
	public void LoadInterstitialAd () { Debug.Log ("AdmobAd.LoadInterstitialAd"); }
}
