using UnityEngine;

/// <summary>
/// Ends the race on screen. An ad at mission end comes from an AdsRunAtStart on the panel.
/// </summary>
public class GameController : MonoBehaviour {

	public GameObject gameOverPanel;

	public void GameOver() {
		gameOverPanel.SetActive(true);
	}
}
