// Stand-in for the ad service object (no ad SDK): it prints each request the menu sends. A rewarded
// video is reported as watched at once, by sending UnlockCurrentTruck to the menu.
using UnityEngine;

public class AdController : MonoBehaviour {
	void ShowCBigAds () {
		print("Ad request: ShowCBigAds");
	}

	void LoadJAdFullScreen () {
		print("Ad request: LoadJAdFullScreen");
	}

	void OpenUnityAd () {
		print("Ad request: OpenUnityAd (rewarded video watched)");
		GameObject.Find("MenuManager").SendMessage("UnlockCurrentTruck");
	}
}
