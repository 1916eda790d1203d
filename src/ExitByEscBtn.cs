using UnityEngine;

public class ExitByEscBtn : MonoBehaviour {
    public string levelName = "ads";
	// Update is called once per frame
	void Update () {
        // Escape is ignored while the more-games view is open, so back closes that view instead of
        // changing scene.
        if (Input.GetKeyDown(KeyCode.Escape) && !AdsManager.Instance.isMoreGames)
        {
            Application.LoadLevel(levelName);
        }
	}
}
