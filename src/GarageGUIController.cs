/*
 * Drives the garage screen's widgets. CarLocked and CarSelected switch which of the select button,
 * selected label, price panel, buy button and lock icon are shown. The dialog methods only
 * activate their panel and never hide it. ShowMoney writes the balance text, and its colored
 * overload also flashes that text for one second through a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GarageGUIController : MonoBehaviour {

	public GameObject selectBtn;
	public GameObject selectLbl;
	public GameObject priceLbl;
	public GameObject buyBtn;
	public GameObject lockIcon;
	public GameObject dialogBuying;
	public GameObject dialogNoMoney;
	public GameObject dialogNoVideo;
	public GameObject dialogFreeCoins;
	public Text moneyTxt;

	private string prefacePrice = "price : ";

	public void CarLocked(bool locked) {
		selectBtn.SetActive(!locked);
		selectLbl.SetActive(false);
		// The label's parent is toggled rather than the label itself, so the whole price panel
		// appears only while the car is locked.
		priceLbl.transform.parent.gameObject.SetActive(locked);
		buyBtn.SetActive(locked);
		lockIcon.SetActive(locked);
	}

	public void SetPrice(int price) {
		priceLbl.GetComponent<Text>().text = prefacePrice + price;
	}

	public void CarSelected(bool selected) {
		selectBtn.SetActive(!selected);
		selectLbl.SetActive(selected);
	}

	public void ShowDialogBuying() {
		dialogBuying.SetActive(true);
	}

	public void ShowDialogNoMoney() {
		dialogNoMoney.SetActive(true);
	}

	public void ShowDialogNoVideo() {
		dialogNoVideo.SetActive(true);
	}

	public void ShowDialogFreeCoins() {
		dialogFreeCoins.SetActive(true);
	}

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
