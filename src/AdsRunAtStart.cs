using UnityEngine;

public class AdsRunAtStart : MonoBehaviour {
	public Location loc;
	// Use this for initialization
	void Start () {
        // The Instance check skips the ad when no AdsManager exists in the scene, so the screen
        // still opens.
        if(AdsManager.Instance)
		    AdsManager.Instance.ShowAds(loc);
	}
}
