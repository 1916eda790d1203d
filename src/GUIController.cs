/*
 * Writes coin messages into one Text; the two-argument form also tints the text for a second
 * through a coroutine, then puts back the colour it had before.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The game screen's coin text.
/// </summary>
public class GUIController : MonoBehaviour {

	public Text moneyTxt;

	public void ShowMoney(string message) {
		moneyTxt.text = message;
	}

	public void ShowMoney(string message, Color clr) {
		moneyTxt.text = message;
		StartCoroutine("ChangeColor", clr);
	}

	private IEnumerator ChangeColor(Color clr) {
		Color tmpColor = moneyTxt.color;
		moneyTxt.color = clr;
		yield return new WaitForSeconds(1);
		moneyTxt.color = tmpColor;
	}
}
