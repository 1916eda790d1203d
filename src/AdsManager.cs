using UnityEngine;
using ChartboostSDK;

/// <summary>
/// The scene's ads object. isMoreGames stays set while the more-games view is open.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;
	public bool isMoreGames;

	void Awake() {
		Instance = this;
		Chartboost.didCloseMoreApps += OnMoreGamesClosed;
	}

	public void ShowAds(Location loc) {
		if(loc == Location.MoreGames) {
			isMoreGames = true;
			Chartboost.ShowMoreApps(loc.ToString());
		} else {
			Chartboost.ShowInterstitial(loc.ToString());
		}
	}

	private void OnMoreGamesClosed() {
		isMoreGames = false;
	}
}
