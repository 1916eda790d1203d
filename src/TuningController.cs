/*
 * Finds the ColorSetting under a car's Tuning-tagged children, applies the colour saved for that
 * car index in PlayerPrefs, and saves it back. In the garage, SetCurrentCar is called for each
 * chosen car. Outside the garage, Start reads the selected index and uses the Model-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuningController: MonoBehaviour {
	
	public bool isGarage;
	public Transform colorPanel;
	
	private ColorSetting colorSetting;
	private int carColorInt;
	private int carIndex;
	private bool initComplete=false;
	
	// Use this for initialization
	void Start () {
		if(!isGarage){
			SetCurrentCarGame();
		}
	}

	public void OnBtnColor(int num){
		carColorInt = num;
		colorSetting.SetColor(carColorInt);
	}
	
	public void SetCurrentCar(Transform car, int carIdx){

		// The save runs before carIndex changes, so the colour goes to the previous car.
		// initComplete skips it when no colour has been loaded yet.
		if(initComplete){
			SaveConfig();
		}
		initComplete=false;

		carIndex = carIdx;
		colorPanel.gameObject.SetActive(false);
		colorSetting = null;
		if(!car.GetComponent<CarLocked>().carLocked){
			foreach (Transform child in car) {
				if(child.gameObject.tag.Equals("Tuning")){
					foreach(Transform childT in child){
						if(childT.GetComponent<ColorSetting>()){
							colorPanel.gameObject.SetActive(true);
							colorSetting = childT.GetComponent<ColorSetting>();
							colorSetting.SetColorButtons();
							LoadConfig();
						}
					}
				}
			}
		}
	}

	public void SetCurrentCarGame() {

		Transform model=GameObject.FindGameObjectWithTag ("Model").transform;
		foreach (Transform child in model) {
			if(child.gameObject.tag.Equals("Tuning")){
				foreach(Transform childT in child){
					if(childT.GetComponent<ColorSetting>()){
						colorSetting = childT.GetComponent<ColorSetting>();
						if(PlayerPrefs.HasKey("SelectedCarIndex")) {
							carIndex = PlayerPrefs.GetInt("SelectedCarIndex");
						}
						LoadConfig();
					}
				}
			}
		}
	}

	public void LoadConfig() {
		// A car with no saved colour gets a random one, which is written at once. For an empty
		// colour array, Range(0,0) returns 0 and no colour is applied.
		carColorInt = Random.Range(0, colorSetting.carColors.Length);
		if(PlayerPrefs.HasKey("CarColor"+carIndex)) {
			carColorInt = PlayerPrefs.GetInt("CarColor"+carIndex);
		} else {
			SaveConfig();
		}
		if(colorSetting.carColors.Length>0){
			OnBtnColor(carColorInt);
		}
		initComplete=true;
	}

	public void SaveConfig() {
		PlayerPrefs.SetInt("CarColor"+carIndex,carColorInt);
	}
}
