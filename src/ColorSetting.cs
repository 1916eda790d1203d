using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One car's colours. Button i of the colour panel calls TuningController.OnBtnColor(i).
/// </summary>
public class ColorSetting : MonoBehaviour {

	public Color[] carColors;
	public Image[] colorButtons;

	public void SetColor(int num) {
		renderer.material.SetColor("_CarColor", carColors[num]);
	}

	public void SetColorButtons() {
		for(int i = 0; i < colorButtons.Length; i++) {
			colorButtons[i].gameObject.SetActive(i < carColors.Length);
			if(i < carColors.Length) {
				colorButtons[i].color = carColors[i];
			}
		}
	}
}
