/*
 * Checks single game scripts by building only the objects each one needs, running frames with
 * Engine.Step or Steps, and reading back the text, PlayerPrefs entries, active flags, paint and ad
 * records those scripts leave. Engine.Reset leaves Chartboost's static list and open view alone,
 * so the ad tests read the last entry or compare counts instead of whole lengths.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Jobs 3 to 8 and 17: the wheel, coins, garage, car colour, ads, back key and water.
public class GameTests : SceneTest {
	static PointerEventData Pointer(float x, float y) {
		return new PointerEventData { position = new Vector2(x, y) };
	}

	[Fact]
	public void SteeringWheelTurnsClockwiseReachesMainAndReturns() {
		InputManager input = NewObject("Main", "MAIN").AddComponent<InputManager>();
		SteeringWheel wheel = NewObject("Wheel").AddComponent<SteeringWheel>();
		DebugInfo debug = NewObject("Debug").AddComponent<DebugInfo>();
		debug.debugText = NewObject("DebugText").AddComponent<Text>();
		debug.steeringWheelController = wheel;
		// The first step runs Start, where the wheel looks up MAIN, before any pointer input
		// arrives.
		Engine.Step(0.1f);
		// The wheel sits at the origin, so (0, 100) is 90 degrees and (100, 0) is 0 degrees, a
		// 90-degree clockwise turn; the input is 90 / 200 = 0.45, which the wheel's Update sends
		// to MAIN in the next step.
		wheel.OnPointerDown(Pointer(0, 100));
		wheel.OnDrag(Pointer(100, 0));
		Engine.Step(0.1f);
		Assert.Equal(90f, wheel.GetAngle(), 3);
		Assert.Equal(0.45f, input.GetWheelSteerInput(), 3);
		Assert.Equal("Input value: " + wheel.GetInput() + " Angle value: " + wheel.GetAngle() + " Pressed: True", debug.debugText.text);
		// (0, -100) is -90 degrees and adds 90 to reach 180; (-100, 0) is 180 degrees, DeltaAngle
		// adds another 90 and the clamp stops at 200; releasing at (0, 100) adds 90 more, but the
		// angle stays clamped.
		wheel.OnDrag(Pointer(0, -100));
		wheel.OnDrag(Pointer(-100, 0));
		wheel.OnPointerUp(Pointer(0, 100));
		Assert.Equal(wheel.maximumSteeringAngle, wheel.GetAngle());
		Assert.False(wheel.isPressed());
		// At 350 degrees a second, 35 a frame, 200 reaches 0 within six frames, well inside ten.
		Steps(10, 0.1f);
		Assert.Equal(0f, wheel.GetAngle());
		Assert.Equal(0f, input.GetWheelSteerInput());
		Assert.EndsWith("Pressed: False", debug.debugText.text);
	}

	[Fact]
	public void CoinsLoadAddSaveFlashAndSound() {
		// The saved amount and its checksum entry agree, so 150 loads; the next test gives a
		// mismatch.
		PlayerPrefs.SetInt("money", 150);
		PlayerPrefs.SetString("2sQtVhi5L4", Utilities.Md5Sum("150"));
		GameObject main = NewObject("Main", "MAIN");
		GUIController gui = main.AddComponent<GUIController>();
		gui.moneyTxt = NewObject("Coins").AddComponent<Text>();
		GarageGUIController garage = main.AddComponent<GarageGUIController>();
		garage.moneyTxt = NewObject("GarageCoins").AddComponent<Text>();
		PlayerMoney money = main.AddComponent<PlayerMoney>();
		money.preface = "coins: ";
		money.withSound = true;
		Engine.Step(0.1f);
		Assert.Equal("coins: 150", gui.moneyTxt.text);
		// Adding 50 gives 200, saved with a fresh checksum and shown by both coin texts; the flash
		// and the sound come from the true flag and withSound.
		money.AddMoney(50, true);
		Assert.Equal(200, PlayerPrefs.GetInt("money"));
		Assert.Equal(Utilities.Md5Sum("200"), PlayerPrefs.GetString("2sQtVhi5L4"));
		Assert.Equal("coins: 200", garage.moneyTxt.text);
		Assert.Equal(new Color(1f, 0f, 0f, 0.5f), gui.moneyTxt.color);
		Assert.True(main.GetComponent<AudioSource>().isPlaying);
		// Eleven frames carry the clock past ChangeColor's one-second wait, after which the text's
		// default white is back.
		Steps(11, 0.1f);
		Assert.Equal(new Color(1, 1, 1, 1), gui.moneyTxt.color);
	}

	[Fact]
	public void TamperedCoinChecksumResetsToZero() {
		// 9999 does not match a checksum made from 150, so the amount and its checksum both reset
		// to 0.
		PlayerPrefs.SetInt("money", 9999);
		PlayerPrefs.SetString("2sQtVhi5L4", Utilities.Md5Sum("150"));
		GarageGUIController garage = NewObject("Garage").AddComponent<GarageGUIController>();
		garage.moneyTxt = NewObject("Coins").AddComponent<Text>();
		garage.gameObject.AddComponent<PlayerMoney>();
		Engine.Step(0.1f);
		Assert.Equal("0", garage.moneyTxt.text);
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.Equal(Utilities.Md5Sum("0"), PlayerPrefs.GetString("2sQtVhi5L4"));
	}

	[Fact]
	public void GarageScreenShowsLockPriceSelectionAndDialogs() {
		GarageGUIController garage = NewObject("Garage").AddComponent<GarageGUIController>();
		GameObject select = garage.selectBtn = NewObject("Select");
		GameObject selected = garage.selectLbl = NewObject("Selected");
		GameObject buy = garage.buyBtn = NewObject("Buy");
		GameObject lockIcon = garage.lockIcon = NewObject("Lock");
		GameObject priceFrame = NewObject("PriceFrame");
		// The price label sits under PriceFrame and the asserts check the frame, so CarLocked
		// switches the label's parent on and off.
		garage.priceLbl = NewObject("Price", "Untagged", priceFrame.transform);
		garage.priceLbl.AddComponent<Text>();
		garage.CarLocked(true);
		Assert.True(!select.activeSelf && buy.activeSelf && lockIcon.activeSelf && priceFrame.activeSelf);
		garage.CarLocked(false);
		Assert.True(select.activeSelf && !buy.activeSelf && !lockIcon.activeSelf && !priceFrame.activeSelf);
		garage.SetPrice(300);
		Assert.Equal("price : 300", garage.priceLbl.GetComponent<Text>().text);
		garage.CarSelected(true);
		Assert.True(selected.activeSelf && !select.activeSelf);
		GameObject[] dialogs = { garage.dialogBuying = NewObject("Buying"), garage.dialogNoMoney = NewObject("NoMoney"), garage.dialogNoVideo = NewObject("NoVideo"), garage.dialogFreeCoins = NewObject("FreeCoins") };
		// The dialogs start hidden so that each Show call can be seen turning one on.
		foreach(GameObject dialog in dialogs) dialog.SetActive(false);
		garage.ShowDialogBuying();
		garage.ShowDialogNoMoney();
		garage.ShowDialogNoVideo();
		garage.ShowDialogFreeCoins();
		foreach(GameObject dialog in dialogs) Assert.True(dialog.activeSelf);
		garage.moneyTxt = NewObject("Coins").AddComponent<Text>();
		garage.ShowMoney("42");
		Assert.Equal("42", garage.moneyTxt.text);
	}

	static Color red = new Color(1, 0, 0, 1);
	static Color green = new Color(0, 1, 0, 1);

	// A car as the garage holds it: CarLocked, a "Tuning" child, and its ColorSetting below that.
	static ColorSetting NewCar(string name, bool locked, Image[] buttons) {
		// The root is tagged Model with a child tagged Tuning, and the painted Body sits two
		// levels down, so the tests pass transform.parent.parent as the car.
		GameObject car = NewObject(name, "Model");
		car.AddComponent<CarLocked>().carLocked = locked;
		GameObject body = NewObject("Body", "Untagged", NewObject("Tuning", "Tuning", car.transform).transform);
		body.AddComponent<MeshRenderer>();
		ColorSetting colors = body.AddComponent<ColorSetting>();
		// Two colours for three buttons, so the third button is hidden.
		colors.carColors = new Color[] { red, green };
		colors.colorButtons = buttons;
		return colors;
	}

	static Color Paint(ColorSetting colors) {
		return colors.renderer.material.GetColor("_CarColor");
	}

	[Fact]
	public void GarageCarColourShowsLoadsPaintsAndSaves() {
		// Car 0 has colour index 1 saved, so selecting it shows green.
		PlayerPrefs.SetInt("CarColor0", 1);
		TuningController tuning = NewObject("Tuning").AddComponent<TuningController>();
		tuning.isGarage = true;
		tuning.colorPanel = NewObject("ColorPanel").transform;
		Image[] buttons = { NewObject("B0").AddComponent<Image>(), NewObject("B1").AddComponent<Image>(), NewObject("B2").AddComponent<Image>() };
		ColorSetting first = NewCar("Car0", false, buttons);
		ColorSetting locked = NewCar("Car1", true, buttons);
		ColorSetting fresh = NewCar("Car2", false, buttons);
		Engine.Step(0.1f);
		tuning.SetCurrentCar(first.transform.parent.parent, 0);
		Assert.True(tuning.colorPanel.gameObject.activeSelf);
		Assert.Equal(green, buttons[1].color);
		Assert.False(buttons[2].gameObject.activeSelf);
		Assert.Equal(green, Paint(first));
		// Button 0 repaints the car red, and the saved index for car 0 reads 0 afterwards.
		tuning.OnBtnColor(0);
		Assert.Equal(red, Paint(first));
		tuning.SetCurrentCar(locked.transform.parent.parent, 1);
		Assert.False(tuning.colorPanel.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("CarColor0"));
		// Car 2 has no saved colour yet; selecting it saves one, and the paint is checked against
		// whichever index was saved.
		tuning.SetCurrentCar(fresh.transform.parent.parent, 2);
		Assert.True(PlayerPrefs.HasKey("CarColor2"));
		Assert.Equal(fresh.carColors[PlayerPrefs.GetInt("CarColor2")], Paint(fresh));
	}

	[Fact]
	public void GameCarTakesColourOfSelectedCar() {
		// isGarage stays false here, and the car selected as index 3 with saved colour 1 comes out
		// green after Start.
		PlayerPrefs.SetInt("SelectedCarIndex", 3);
		PlayerPrefs.SetInt("CarColor3", 1);
		ColorSetting car = NewCar("Car", false, new Image[0]);
		NewObject("Tuning").AddComponent<TuningController>();
		Engine.Step(0.1f);
		Assert.Equal(green, Paint(car));
	}

	[Fact]
	public void AdsShowInterstitialAndMoreGamesUntilClosed() {
		AdsManager ads = NewObject("Ads").AddComponent<AdsManager>();
		// At Start, an AdsRunAtStart set to Pause leads to an interstitial, recorded last in the
		// shown list.
		NewObject("Pause").AddComponent<AdsRunAtStart>().loc = Location.Pause;
		Engine.Step(0.1f);
		Assert.Equal("Interstitial Pause", Chartboost.shown[Chartboost.shown.Count - 1]);
		Assert.False(ads.isMoreGames);
		// MoreGames opens the more-apps view and sets isMoreGames until CloseView fires
		// didCloseMoreApps, which AdsManager subscribed to in Awake.
		NewObject("More").AddComponent<AdsRunAtStart>().loc = Location.MoreGames;
		Engine.Step(0.1f);
		Assert.Equal("MoreApps MoreGames", Chartboost.openView);
		Assert.True(ads.isMoreGames);
		Chartboost.CloseView();
		Assert.False(ads.isMoreGames);
	}

	[Fact]
	public void AdsRunAtStartWithoutAdsManagerDoesNothing() {
		NewObject("Ads").AddComponent<AdsManager>();
		// Reset destroys the manager but leaves AdsManager.Instance pointing at it, now flagged
		// destroyed; the count is taken after Reset, so only a new ad would change it.
		Engine.Reset();
		int count = Chartboost.shown.Count;
		NewObject("Pause").AddComponent<AdsRunAtStart>().loc = Location.Pause;
		Engine.Step(0.1f);
		Assert.Equal(count, Chartboost.shown.Count);
	}

	[Fact]
	public void EscapeLoadsLevelUnlessMoreGamesIsOpen() {
		AdsManager ads = NewObject("Ads").AddComponent<AdsManager>();
		NewObject("Back").AddComponent<ExitByEscBtn>();
		ads.ShowAds(Location.MoreGames);
		// keysDown is cleared at the end of every step, so Escape is pressed again for the second
		// frame; the first press loads nothing while the more-games view is open.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Step(0.1f);
		Assert.Null(Application.loadedLevelName);
		Chartboost.CloseView();
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Step(0.1f);
		Assert.Equal("ads", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerInWaterEndsTheRaceOnce() {
		GameController game = NewObject("Main", "MAIN").AddComponent<GameController>();
		game.gameOverPanel = NewObject("GameOver");
		game.gameOverPanel.SetActive(false);
		WaterCollider water = NewObject("Water").AddComponent<WaterCollider>();
		// A collider on an object that is not tagged Player leaves the panel off.
		water.SendMessage("OnTriggerEnter", NewObject("Rock").AddComponent<Collider>());
		Assert.False(game.gameOverPanel.activeSelf);
		Collider player = NewObject("Player", "Player").AddComponent<Collider>();
		water.SendMessage("OnTriggerEnter", player);
		Assert.True(game.gameOverPanel.activeSelf);
		// After the panel is hidden, a second entry leaves it off, so the water ends the race only
		// once.
		game.gameOverPanel.SetActive(false);
		water.SendMessage("OnTriggerEnter", player);
		Assert.False(game.gameOverPanel.activeSelf);
	}
}
