/*
 * Keeps the player's coin balance in PlayerPrefs, with an MD5 checksum of its decimal text saved
 * beside it, and shows the balance through whichever GUI controller sits on the same object. Start
 * loads and checks the balance. AddMoney changes it, saves it and flashes it on screen, and can
 * also play the coin clip that Start adds.
 */
using UnityEngine;

public class PlayerMoney : MonoBehaviour {

	public string preface;
	public bool withSound;

	private int money;
	private GUIController guiCtrl;
	private GarageGUIController garageGuiCtrl;

	private string clickSound = "coin_bay";

	private void Awake() {
		guiCtrl = GetComponent<GUIController>();
		garageGuiCtrl = GetComponent<GarageGUIController>();
	}

	private void Start() {
		if(withSound) {
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
			GetComponent<AudioSource>().playOnAwake = false;
		}

		LoadMoney();
	}

	private void LoadMoney() {
		string staticVar = null;
		string clcVar = null;
		string staticKey = Utilities.moneyVerifyField;
		
		if(PlayerPrefs.HasKey("money")) {
			money = PlayerPrefs.GetInt("money");
			clcVar = Utilities.Md5Sum(money + string.Empty);
		}
		
		if(PlayerPrefs.HasKey(staticKey)) {
			staticVar = PlayerPrefs.GetString(staticKey);
		}
		
		// The check runs only when a balance was saved. For example, a stored 100 must have
		// Md5Sum("100") under the verify key; otherwise the balance is reset to 0 and saved again
		// with a fresh checksum.
		if(clcVar != null && !clcVar.Equals(staticVar))
		{
			money = 0;
			SaveMoney();
		}

		if(guiCtrl) {
			guiCtrl.ShowMoney(preface + money);
		} else if(garageGuiCtrl) {
			garageGuiCtrl.ShowMoney(preface + money);
		}
	}

	public int GetMoney() {
		return money;
	}

	public void AddMoney(int _money, bool sound) {
		money += _money;
		SaveMoney();
		if(guiCtrl) {
			guiCtrl.ShowMoney(preface + money, new Color(1f, 0f, 0f, 0.5f));
		}
		if(garageGuiCtrl) {
			garageGuiCtrl.ShowMoney(preface + money, new Color(1f, 0f, 0f, 0.5f));
		}
		
		if(withSound && sound) {
			GetComponent<AudioSource>().Play();
		}
	}

	private void SaveMoney() {
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum(money + (string.Empty)));
	}
}
