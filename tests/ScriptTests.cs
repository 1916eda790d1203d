using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1, 2 and 9 to 16 that run on the first commit's scripts alone.
public class ScriptTests : SceneTest {
	[Fact]
	public void ArrowsBuildReverseAndReturnSteer() {
		// The steer flag and a tilt are set before any control type is chosen, and one step later
		// both readings are still 0.
		InputManager input = NewObject("Main", "MAIN").AddComponent<InputManager>();
		input.SetRightSteer(true);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Step(0.1f);
		Assert.Equal(0f, input.GetButtonSteerInput());
		Assert.Equal(0f, input.GetAccelerometerSteerInput());
		// Type 1 switches to button steering. Each 0.1 s step then adds 0.05, so three steps give
		// 0.15. Thirty more would reach 1.65, but the value is expected to be held at 1.
		input.SetControlType(1);
		Steps(3, 0.1f);
		Assert.Equal(0.15f, input.GetButtonSteerInput(), 4);
		Steps(30, 0.1f);
		Assert.Equal(1f, input.GetButtonSteerInput());
		input.SetRightSteer(false);
		// Turning the other way is expected to drop straight from 1 to 0 on the first step and
		// then build at the same rate, so twelve steps give -0.6.
		input.SetLeftSteer(true);
		Engine.Step(0.1f);
		Assert.Equal(0f, input.GetButtonSteerInput());
		Steps(12, 0.1f);
		Assert.Equal(-0.6f, input.GetButtonSteerInput(), 4);
		// With no button held the value returns toward 0 by 0.5 in one step, from -0.6 to -0.1.
		// The next step is expected to stop at 0 rather than pass it.
		input.SetLeftSteer(false);
		Engine.Step(0.1f);
		Assert.Equal(-0.1f, input.GetButtonSteerInput(), 4);
		Engine.Step(0.1f);
		Assert.Equal(0f, input.GetButtonSteerInput());
		// Holding both buttons at once is expected to cancel to 0.
		input.SetLeftSteer(true);
		input.SetRightSteer(true);
		Steps(3, 0.1f);
		Assert.Equal(0f, input.GetButtonSteerInput());
	}

	[Fact]
	public void TiltSteersBeyondDeadZoneAndButtonsReadBack() {
		InputManager input = NewObject("Main", "MAIN").AddComponent<InputManager>();
		input.SetControlType(0);
		// A tilt of 0.5 on x reads 0.24 after one 0.016 s step, while -0.1 is small enough to read
		// 0.
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Step(0.016f);
		Assert.Equal(0.24f, input.GetAccelerometerSteerInput(), 4);
		Input.acceleration = new Vector3(-0.1f, 0, 0);
		Engine.Step(0.016f);
		Assert.Equal(0f, input.GetAccelerometerSteerInput());
		input.SetAccelerate(true);
		input.SetBrake(true);
		// A wheel input of -3 is expected back as -1, the lower limit.
		input.SetWheelInput(-3);
		Assert.True(input.GetAcceleration() && input.GetBrake());
		Assert.Equal(-1f, input.GetWheelSteerInput());
	}

	/// <summary>
	/// Builds the controls menu with toggles for tilt, buttons and wheel in that order, matching
	/// control types 0, 1 and 2. The menu stays inactive until all three toggle fields are set, so
	/// activating it is what lets the component read the saved type with its toggles already wired.
	/// </summary>
	static ToggleControls NewControls(out Toggle[] toggles) {
		GameObject menu = NewObject("Controls");
		menu.SetActive(false);
		ToggleControls controls = menu.AddComponent<ToggleControls>();
		toggles = new Toggle[] { NewObject("GSensor").AddComponent<Toggle>(), NewObject("Arrows").AddComponent<Toggle>(), NewObject("Wheel").AddComponent<Toggle>() };
		controls.toggleGSensor = toggles[0].gameObject;
		controls.toggleArrows = toggles[1].gameObject;
		controls.toggleWheel = toggles[2].gameObject;
		menu.SetActive(true);
		return controls;
	}

	[Fact]
	public void ControlSettingsShowSavedTypeAndSendItToMain() {
		// A saved type of 2 must show as the wheel toggle alone.
		PlayerPrefs.SetInt("ControlType", 2);
		InputManager input = NewObject("Main", "MAIN").AddComponent<InputManager>();
		Toggle[] toggles;
		ToggleControls controls = NewControls(out toggles);
		Assert.True(toggles[2].isOn);
		Assert.False(toggles[0].isOn || toggles[1].isOn);
		controls.OnSelectControls(1);
		Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
		// After OK, one 0.1 s step of right steering reads 0.05, the button rate, which shows that
		// the "MAIN" object's InputManager now uses type 1.
		controls.OnBtnOkSelectedControls();
		input.SetRightSteer(true);
		Engine.Step(0.1f);
		Assert.Equal(0.05f, input.GetButtonSteerInput(), 4);
	}

	[Fact]
	public void ControlTypeOutsideRangeFallsBackToTilt() {
		// A saved 7 falls back to the tilt toggle, and selecting -1 saves 0.
		PlayerPrefs.SetInt("ControlType", 7);
		Toggle[] toggles;
		ToggleControls controls = NewControls(out toggles);
		Assert.True(toggles[0].isOn);
		controls.OnSelectControls(-1);
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
	}

	/// <summary>
	/// Makes a tagged level button whose only child is "Lock", so GetChild(0) in the tests is that
	/// lock object.
	/// </summary>
	static Level NewLevel(string name, bool locked, string openingLevelName) {
		GameObject button = NewObject(name, "LevelButton");
		NewObject("Lock", "Untagged", button.transform);
		button.AddComponent<Button>();
		Level level = button.AddComponent<Level>();
		level.levelName = name;
		level.isLocked = locked;
		level.openingLevelName = openingLevelName;
		return level;
	}

	[Fact]
	public void LevelsOpenAndPressedLevelSlidesThenLoads() {
		// Only city1 is saved as complete, so city2, which names city1 as its opening level,
		// unlocks. city3 waits on city2 and stays locked.
		PlayerPrefs.SetInt("city1Complete", 1);
		SelectLevelController select = NewObject("Main", "MAIN").AddComponent<SelectLevelController>();
		select.loadingLbl = NewObject("Loading");
		select.loadingLbl.SetActive(false);
		select.selectLevelLbl = NewObject("SelectLevel");
		Level first = NewLevel("city1", false, null);
		Level opened = NewLevel("city2", true, "city1");
		Level locked = NewLevel("city3", true, "city2");
		Engine.Step(0.1f);
		Assert.True(opened.GetComponent<Button>().interactable);
		Assert.False(opened.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(locked.GetComponent<Button>().interactable);
		Assert.True(locked.transform.GetChild(0).gameObject.activeSelf);
		// Pressing city2 from x 200 hides the other level buttons. After one second it is at x 100
		// with nothing loaded, and two more seconds show the loading label, hide the select label
		// and load city2.
		opened.transform.localPosition = new Vector3(200, 0, 0);
		opened.OnBtnLevel();
		Assert.False(first.gameObject.activeSelf || locked.gameObject.activeSelf);
		Engine.Step(1f);
		Assert.Equal(new Vector3(100, 0, 0), opened.transform.localPosition);
		Assert.Null(Application.loadedLevelName);
		Steps(2, 1f);
		Assert.True(select.loadingLbl.activeSelf);
		Assert.False(select.selectLevelLbl.activeSelf);
		Assert.Equal("city2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelLoaderLoadsAfterFiveSecondsUnlessAdsWait() {
		// One loader is left alone and the other is told to wait for ads. The first step plus 48
		// more is 4.9 s with no load, and two more steps pass 5 s so "garage" loads. Six further
		// seconds leave it unchanged, so the waiting loader never loads "city1".
		NewObject("Loader").AddComponent<LevelLoader>().levelName = "garage";
		LevelLoader waiting = NewObject("WaitingLoader").AddComponent<LevelLoader>();
		waiting.levelName = "city1";
		Engine.Step(0.1f);
		waiting.WaitAds(true);
		Steps(48, 0.1f);
		Assert.Null(Application.loadedLevelName);
		Steps(2, 0.1f);
		Assert.Equal("garage", Application.loadedLevelName);
		Steps(60, 0.1f);
		Assert.Equal("garage", Application.loadedLevelName);
	}

	[Fact]
	public void LevelLoaderReadsSavedLevelOrMenu() {
		LevelLoader loader = NewObject("Loader").AddComponent<LevelLoader>();
		loader.readLevelFromPrefs = true;
		// WaitAds(false) loads at once, and with no "playerLevel" saved the loader falls back to
		// "menu".
		loader.WaitAds(false);
		Assert.Equal("menu", Application.loadedLevelName);
		PlayerPrefs.SetString("playerLevel", "city2");
		loader.WaitAds(false);
		Assert.Equal("city2", Application.loadedLevelName);
	}

	[Fact]
	public void LogoFadesInOutThenLoadsNextLevel() {
		GameObject logo = NewObject("Logo");
		Image image = logo.AddComponent<Image>();
		ScreenFader fader = logo.AddComponent<ScreenFader>();
		fader.nextLevelName = "menu";
		// One second fades the logo fully in. At 4.9 s nothing has loaded yet, and by 5.1 s the
		// logo has faded out with "menu" loaded.
		Steps(10, 0.1f);
		Assert.Equal(1f, image.color.a);
		Steps(39, 0.1f);
		Assert.Null(Application.loadedLevelName);
		Steps(2, 0.1f);
		Assert.Equal(0f, image.color.a);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void LogoWithoutNextLevelLoadsNothing() {
		// With no next level name set, six seconds pass without any load.
		NewObject("Logo").AddComponent<Image>().gameObject.AddComponent<ScreenFader>();
		Steps(60, 0.1f);
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void MessagesRiseOrGrowFadeAndDie() {
		Transform canvas = NewObject("Canvas").transform;
		// With the canvas at (400, 300), one second later the floating message is expected at
		// world (400, 400), fully transparent but still green 1. The expanding one is expected at
		// scale 101 with half alpha and the green 0 of its red color.
		canvas.localPosition = new Vector3(400, 300, 0);
		GameObject floating = NewObject("Floating", "Untagged", canvas);
		floating.AddComponent<RectTransform>().localPosition = new Vector3(20, 20, 0);
		Text floatingText = floating.AddComponent<Text>();
		floating.AddComponent<FloatingMessages>();
		GameObject expanding = NewObject("Expanding", "Untagged", canvas);
		expanding.AddComponent<RectTransform>();
		Text expandingText = expanding.AddComponent<Text>();
		expanding.AddComponent<ExpandingMessages>().color = new Color(1, 0, 0, 1);
		Steps(10, 0.1f);
		Assert.Equal(new Vector3(400, 400, 0), floating.transform.position);
		Assert.Equal(0f, floatingText.color.a, 3);
		Assert.Equal(1f, floatingText.color.g);
		Assert.Equal(101f, expanding.transform.localScale.x, 3);
		Assert.Equal(0.5f, expandingText.color.a, 3);
		Assert.Equal(0f, expandingText.color.g);
		// By 2.1 s both objects are destroyed. A destroyed Unity object converts to false, so this
		// assert fails while either one remains.
		Steps(11, 0.1f);
		Assert.False(floating || expanding);
	}

	[Fact]
	public void PanelSlidesDownThenUpAfterDelay() {
		TranslatingPanel panel = NewObject("Hud").AddComponent<TranslatingPanel>();
		// At 100 units per second the 50-unit drop from y 50 takes 0.5 s, so 0.6 s reaches zero.
		panel.translateSpeed = 100;
		panel.threshold = 50;
		panel.delayBeforeHide = 1;
		panel.transform.localPosition = new Vector3(5, 50, 0);
		panel.Show(true);
		Steps(6, 0.1f);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		// The hide waits for delayBeforeHide: one second later the panel is still at zero, and
		// only by 1.2 s has y risen.
		panel.Show(false);
		Steps(10, 0.1f);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		Steps(2, 0.1f);
		Assert.True(panel.transform.localPosition.y > 0);
		// Show(true) while it slides up, or while the hide waits, brings it down to stay
		panel.Show(true);
		Steps(6, 0.1f);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		panel.Show(false);
		Steps(5, 0.1f);
		panel.Show(true);
		Steps(20, 0.1f);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		// A full hide is the one-second delay plus 0.5 s of travel, so after 2 s the panel rests
		// at y 50, the threshold value.
		panel.Show(false);
		Steps(20, 0.1f);
		Assert.Equal(50f, panel.transform.localPosition.y, 3);
	}

	/// <summary>
	/// Each track gets hideAfterComplete and its own checkpoints, start point and check icon, which
	/// are the objects the test reads back.
	/// </summary>
	static Track NewTrack(int number) {
		Track track = NewObject("Track" + number).AddComponent<Track>();
		track.trackNum = number;
		track.hideAfterComplete = true;
		track.checkpoints = NewObject("Checkpoints").transform;
		track.startPoint = NewObject("Start").transform;
		track.completedCheckIcon = NewObject("Check").AddComponent<SpriteRenderer>();
		return track;
	}

	[Fact]
	public void FinishedTrackShowsCheckAndHidesStartUntilAllTracks() {
		// With "Track1" saved as done, track 1 hides its checkpoints and start and shows its
		// check, while track 2 shows its start and no check. Once "AllTrack" is saved, a new track
		// 1 keeps the check but shows its start again.
		PlayerPrefs.SetInt("Track1", 1);
		Track done = NewTrack(1);
		Track open = NewTrack(2);
		Engine.Step(0.1f);
		Assert.False(done.checkpoints.gameObject.activeSelf);
		Assert.True(done.completedCheckIcon.enabled);
		Assert.False(done.startPoint.gameObject.activeSelf);
		Assert.False(open.completedCheckIcon.enabled);
		Assert.True(open.startPoint.gameObject.activeSelf);
		PlayerPrefs.SetInt("AllTrack", 1);
		Track again = NewTrack(1);
		Engine.Step(0.1f);
		Assert.True(again.completedCheckIcon.enabled);
		Assert.True(again.startPoint.gameObject.activeSelf);
	}

	[Fact]
	public void TreesFaceThePlayerAndRotateSpinsOnlyWhileVisible() {
		// With the player at x 10, one second turns the tree to yaw 90 and sets each scale axis
		// between 4 and 5. A speed of 90 turns the rotator 90 degrees about x in that second.
		NewObject("Player", "Player").transform.localPosition = new Vector3(10, 0, 0);
		Trees tree = NewObject("Tree").AddComponent<Trees>();
		GameObject wheel = NewObject("Coin");
		MeshRenderer mesh = wheel.AddComponent<MeshRenderer>();
		Rotate rotate = wheel.AddComponent<Rotate>();
		rotate.speed = 90;
		Steps(10, 0.1f);
		Vector3 scale = tree.transform.localScale;
		Assert.True(scale.x >= 4 && scale.x <= 5 && scale.y >= 4 && scale.y <= 5 && scale.z >= 4 && scale.z <= 5);
		Assert.Equal(90f, tree.transform.localEulerAngles.y, 3);
		Assert.Equal(90f, rotate.transform.localEulerAngles.x, 3);
		// While invisible, neither object changes, even after the player moves to z 10.
		tree.SendMessage("OnBecameInvisible");
		rotate.SendMessage("OnBecameInvisible");
		GameObject.FindGameObjectWithTag("Player").transform.localPosition = new Vector3(0, 0, 10);
		Steps(10, 0.1f);
		Assert.Equal(90f, tree.transform.localEulerAngles.y, 3);
		Assert.Equal(90f, rotate.transform.localEulerAngles.x, 3);
		// Once visible again, the tree turns to yaw 0 toward the player at z 10, while the rotator
		// is expected to stay at 90 with its mesh renderer disabled.
		tree.SendMessage("OnBecameVisible");
		rotate.SendMessage("OnBecameVisible");
		mesh.enabled = false;
		Steps(10, 0.1f);
		Assert.Equal(0f, tree.transform.localEulerAngles.y, 3);
		Assert.Equal(90f, rotate.transform.localEulerAngles.x, 3);
	}
}
