/*
 * Fades an Image's alpha up to fully opaque. After showLogoDelay seconds it fades the alpha back
 * out and loads nextLevelName once the image is nearly transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour {

	public float fadeSpeed = 1.5f;
	public float showLogoDelay = 5f;
	public string nextLevelName;

	private Image image;
	
	private Color32 colorWhite = new Color32(255, 255, 255, 0);
	private Color32 colorBlack = new Color32(255, 255, 255, 255);
	
	private bool up = true;
	
	void Awake () {
		image = GetComponent<Image>();
		image.color = colorWhite;
		Invoke("ShowLogo", showLogoDelay);
	}
	
	void ShowLogo() {
		up = false;
	}
	
	void Update () {
		if(up) {
			// Lerp clamps its factor to 1, and Time.time keeps growing. At fadeSpeed 1.5, the
			// color therefore equals its target once Time.time reaches about 0.67 seconds.
			image.color = Color32.Lerp(image.color, colorBlack, fadeSpeed * Time.time);
		} else {
			image.color = Color32.Lerp(image.color, colorWhite, fadeSpeed * Time.time);
			if(image.color.a <= 0.01f) {
				if(nextLevelName != null && !nextLevelName.Equals(string.Empty)) {
					Application.LoadLevel(nextLevelName);
				}
			}
		}
	}
}
