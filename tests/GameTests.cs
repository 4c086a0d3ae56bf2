using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A test for each thing the scripts do, then the rules they rest on. Each starts from an emptied scene.
public class GameTests
{
	/// <summary>
	/// Holds everything printed during one test. xUnit builds a new GameTests for each test, so
	/// every capture starts empty.
	/// </summary>
	StringWriter console = new StringWriter();

	public GameTests()
	{
		// An empty level name is enough, because the unload step removes all unkept root objects
		// whatever name is given.
		Application.LoadLevel("");
		Application.isPlaying = true;
		Application.isWebPlayer = false;
		Time.timeScale = 1f;
		Screen.width = 1280;
		Screen.height = 720;
		System.Console.SetOut(console);
	}

	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
	/// <summary>
	/// Compares by distance below 1e-4, so float rounding in the quaternion maths does not fail a
	/// test.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-4f, expected + " " + actual); }

	/// <summary>
	/// Unlike the example's Menu, this one has no Load, Starts or tags. It runs one frame so the
	/// menu's Awake and Start have run before a test reads the labels.
	/// </summary>
	static mousePress Menu()
	{
		var m = Add<mousePress>("Menu");
		m.menu = true;
		m.playerVar = Add<player>("player");
		m.uiCar = Add<UILabel>("Car");
		m.uiTrack = Add<UILabel>("Track");
		m.uiLaps = Add<UILabel>("Laps");
		Application.RunFrame();
		return m;
	}

	[Fact]
	public void IntroEndLoadsTitlescreen()
	{
		Add<Preloader>("Preloader").gameObject.SendMessage("endAnimation");
		Assert.Equal("Titlescreen", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesOpensTheTrackedUrlUnlessDisabled()
	{
		var button = Add<MoreGamesButton2>("More");
		button.gameObject.SendMessage("OnClick");
		Assert.StartsWith("OpenURL http://www.fenmetro.com?utm_campaign=Truck_Racing2&", console.ToString());
		Assert.EndsWith("&utm_content=simple|preloader\n", console.ToString());
		button.cobrand = MoreGamesButton2.Cobrands.y8;
		Application.isWebPlayer = true;
		button.clickLogo();
		Assert.EndsWith("\nExternalEval window.location='http://www.fenmetro.com?utm_campaign=Truck_Racing2&utm_source=' + window.location.hostname.replace('www','') + '&utm_medium=game_referral&utm_content=cobrand|logo';\n", console.ToString());
		button.enabled = false;
		button.gameObject.SendMessage("OnClick");
		// Two lines have been printed so far, the OpenURL and the ExternalEval. The disabled
		// button's click must not add a third.
		Assert.Equal(2, console.ToString().Split('\n').Length - 1);
	}

	[Fact]
	public void SoundToggles()
	{
		var button = Add<MoreGamesButton2>("Sound");
		button.soundOn = new GameObject("on");
		button.soundOff = new GameObject("off");
		AudioListener.volume = 1f;
		button.toggleSounds();
		Assert.True(AudioListener.volume == 0f && button.soundOff.activeSelf && !button.soundOn.activeSelf);
		button.toggleSounds();
		Assert.True(AudioListener.volume == 1f && button.soundOn.activeSelf);
	}

	[Fact]
	public void PlayAndStartRaceLoadTheirScenes()
	{
		Add<MoreGamesButton2>("Play").clickPlay();
		Assert.Equal("Menu", Application.loadedLevelName);
		Add<mousePress>("Start").startRace();
		Assert.Equal("Racing", Application.loadedLevelName);
	}

	[Fact]
	public void MenuShowsAndStepsTheChoices()
	{
		var m = Menu();
		Assert.Equal("Dag FX", m.uiCar.text);
		Assert.NotNull(GameObject.Find("Dag FX menu(Clone)"));
		m.nextCar();
		m.nextTrack();
		Assert.Null(GameObject.Find("Dag FX menu(Clone)"));
		Assert.NotNull(GameObject.Find("Rengan Mondu menu(Clone)"));
		Assert.Equal("Forest", m.uiTrack.text);
		Assert.True(m.playerVar.masina == "Rengan Mondu" && m.playerVar.idMasina == 1 && m.playerVar.traseu == "Forest" && m.playerVar.idTraseu == 1);
	}

	[Fact]
	public void MenuStepsStayInRangeAndStartAgainOnReturn()
	{
		var m = Menu();
		m.prevCar();
		m.prevTrack();
		Assert.Equal("Dag FX", m.uiCar.text);
		Assert.Equal("Desert", m.uiTrack.text);
		// Nine steps from the first entries pin each value at its end: the car stops at index 4
		// ("Petrikmit 939"), the track at index 2 ("City"), and the laps go from the default 2
		// down to a floor of 1.
		for (int i = 0; i < 9; i++) { m.nextCar(); m.nextTrack(); m.prevLap(); }
		Assert.Equal("Petrikmit 939", m.uiCar.text);
		Assert.Equal("City", m.uiTrack.text);
		Assert.Equal("1", m.uiLaps.text);
		// Nine nextLap calls from 1 would reach 10, so the expected 9 is the ceiling.
		for (int i = 0; i < 9; i++) m.nextLap();
		Assert.Equal(9, m.playerVar.laps);
		Application.LoadLevel("Menu");
		// The fresh Menu brings a new player whose laps default to 2, so one nextLap gives 3, and
		// the indexes count from the first car and track again.
		m = Menu();
		m.nextCar();
		m.nextTrack();
		Assert.Equal("Rengan Mondu", m.uiCar.text);
		Assert.Equal("Forest", m.playerVar.traseu);
		m.nextLap();
		Assert.Equal(3, m.playerVar.laps);
	}

	[Fact]
	public void RaceButtonsTurnTheCameraAndLeave()
	{
		var camera = Add<CameraControl>("Main Camera");
		camera.views = new[] { new GameObject("a").transform, new GameObject("b").transform };
		camera.views[1].position = new Vector3(0, 2, 1);
		var button = Add<mousePress>("View");
		button.id = 7;
		button.gameObject.SendMessage("OnMouseDown");
		Near(new Vector3(0, 2, 1), camera.transform.position);
		button.gameObject.SendMessage("OnMouseDown");
		Near(Vector3.zero, camera.transform.position);
		// loadedLevel is set to 3 first, so reading 0 afterwards proves the back button loaded
		// level 0.
		Application.loadedLevel = 3;
		button.id = 8;
		button.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RaceLoadPlacesTheChosenTrackAndCar()
	{
		var m = Menu();
		m.nextCar();
		m.nextTrack();
		var starts = Add<starts>("Starts");
		// Index 1 matches Forest, the track nextTrack chose, so the car is expected at (5,1,2) and
		// turned 90° about y, which points its forward (0,0,1) along (1,0,0).
		starts.pozitii = new[] { Vector3.zero, new Vector3(5, 1, 2) };
		starts.rotatie = new[] { Vector3.zero, new Vector3(0, 90, 0) };
		new GameObject("MainMenu");
		var load = Add<load>("Load");
		load.menuRace = Add<CarMain>("CarMain");
		load.menuRaceObj = new GameObject("RaceMenu");
		load.menuRaceObj.SetActive(false);
		load.tw = Add<TweenAlpha>("Fade");
		load.tw.to = 0f;
		Application.RunFrame();
		var car = GameObject.Find("Rengan Mondu(Clone)");
		// The fade runs on unscaled time, so its value drops below 1 within one frame even though
		// timeScale is 0.01.
		Assert.True(Time.timeScale == 0.01f && load.tw.value < 1f);
		Assert.NotNull(GameObject.Find("Forest(Clone)"));
		Assert.Null(GameObject.Find("MainMenu"));
		Near(new Vector3(5, 1, 2), car.transform.position);
		Near(new Vector3(1, 0, 0), car.transform.rotation * Vector3.forward);
		Assert.Same(car.GetComponent<CarControl>(), load.menuRace.Cars[0]);
		Assert.True(load.menuRaceObj.activeSelf);
		// The last two printed lines are the track name and then the car name.
		Assert.EndsWith("Forest\nRengan Mondu\n", console.ToString());
		Application.RunFrame();
		Assert.Null(GameObject.Find("Load"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void DuplicateCleanUpOnlyWithTwoPlayers(int players)
	{
		// With one Player object Starts survives, and with two it is expected to go. Either way
		// exactly one player remains and Load removes itself.
		for (int i = 0; i < players; i++) new GameObject("player").tag = "Player";
		new GameObject("Starts");
		var load = Add<load>("Load");
		load.id = 1;
		load.tw = Add<TweenAlpha>("Fade");
		Application.RunFrame();
		Assert.Equal(players == 1, GameObject.Find("Starts") != null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Assert.Null(GameObject.Find("Load"));
	}

	[Fact]
	public void TrailerIsJoinedBehindTheTruck()
	{
		var truck = Add<ConfigurableJoint>("Truck");
		truck.transform.position = new Vector3(10, 0, 10);
		var trailer = truck.gameObject.AddComponent<addTrailer>();
		trailer.truck = truck;
		trailer.trailerPosition = new Vector3(0, 0, 8);
		// With the truck at (10,0,10) and offset (0,0,8), the expected position (10,0,2) is the
		// truck's position minus the unrotated offset. The expected forward (0,0,-1) is forward
		// turned 180° about y.
		trailer.trailerRotation = truck.transform.rotation = Quaternion.Euler(0, 90, 0);
		Application.RunFrame();
		var added = GameObject.Find("trailer(Clone)");
		Near(new Vector3(10, 0, 2), added.transform.position);
		Near(new Vector3(0, 0, -1), added.transform.rotation * Vector3.forward);
		Assert.Same(added.GetComponent<Rigidbody>(), truck.connectedBody);
	}

	[Fact]
	public void DynamicTableGrowsOnAwakeAndShrinksInTheEditor()
	{
		var table = Add<DynamicTable>("Table");
		table.element = new GameObject("Game");
		table.number = 3;
		table.refreshOnAwake = true;
		// The names count from element00, and the third element is expected at x 200, which is 100
		// per element.
		Application.RunFrame();
		Assert.Equal(new[] { "element00", "element01", "element02" }, table.elementsList.Select(e => e.name));
		Near(new Vector3(200, 0, 0), table.elementsList[2].transform.localPosition);
		var dropped = table.elementsList[2];
		Application.isPlaying = false;
		table.number = 2;
		Application.RunFrame();
		Assert.Equal(2, table.elementsList.Count);
		Assert.Null(dropped.transform.parent);
		// A second table handed the same element and list, as after a reload, is expected to drop
		// entry 0 on refresh.
		var reloaded = table.gameObject.AddComponent<DynamicTable>();
		reloaded.element = table.element;
		reloaded.elementsList = table.elementsList;
		dropped = table.elementsList[0];
		reloaded.refresh();
		Assert.Null(dropped.transform.parent);
	}

	[Fact]
	public void DynamicTableKeepsAChildElementAndRebuildsForANewOne()
	{
		var table = Add<DynamicTable>("Table");
		var child = new GameObject("Game");
		child.transform.parent = table.transform;
		table.element = child;
		table.number = 3;
		table.refresh();
		// An element that is already a child of the table is reused as entry 0. The other entries
		// are copies.
		Assert.Same(child, table.elementsList[0]);
		var copy = table.elementsList[1];
		table.element = new GameObject("Other");
		table.number = 2;
		// A different element forces a rebuild: the old copies are dropped, while the original
		// child stays under the table and stops being entry 0.
		table.refresh();
		Assert.Null(copy.transform.parent);
		Assert.Same(table.transform, child.transform.parent);
		Assert.NotSame(child, table.elementsList[0]);
		copy = table.elementsList[0];
		// A number of 0 empties the list and drops the last copy as well.
		table.number = 0;
		table.refresh();
		Assert.Empty(table.elementsList);
		Assert.Null(copy.transform.parent);
	}

	[Fact]
	public void UiScaleFollowsTheScreenThroughTheUiCamera()
	{
		// Only a camera whose culling mask holds layer 5 matches the root's layer, so the world
		// camera with mask 1 (layer 0) is passed over.
		Add<Camera>("World").cullingMask = 1;
		var uiCamera = Add<Camera>("UI");
		uiCamera.cullingMask = 1 << 5;
		uiCamera.gameObject.AddComponent<UICamera>();
		var root = Add<ScaleStretch>("Root");
		root.gameObject.layer = 5;
		root.panelRect = new Vector2(1280, 720);
		root.runOnlyOnce = true;
		Screen.width = 1920;
		Application.RunFrame();
		Assert.Same(uiCamera, root.uiCamera);
		// At 1920x720 the expected scale is 500/720 ≈ 0.694, which follows the height alone. After
		// the height becomes 1440, 1.5×500/1440 ≈ 0.521 arrives even though ScaleStretch is
		// disabled.
		Assert.Equal(500f / 720, root.transform.localScale.x, 4);
		Assert.False(root.enabled);
		Screen.height = 1440;
		Application.RunFrame();
		Assert.Equal(1.5f * 500 / 1440, root.transform.localScale.x, 4);
	}

	[Theory]
	[InlineData(1179, 14)]
	[InlineData(1180, 20)]
	[InlineData(1720, 28)]
	public void FontSizeFollowsTheScreenWidth(int width, int size)
	{
		var font = Add<GUIText>("Title");
		var sizes = font.gameObject.AddComponent<fontSizeScreens>();
		sizes.font = font;
		sizes.size800 = 14;
		sizes.size1280 = 20;
		sizes.moreThan1920 = 28;
		Screen.width = width;
		Application.RunFrame();
		Assert.Equal(size, font.fontSize);
	}

	[Fact]
	public void LoadingScreenCoversTheScreen()
	{
		var texture = Add<GUITexture>("Loading");
		texture.gameObject.AddComponent<loadingScreen>();
		Application.RunFrame();
		// The inset is expected to match the 1280x720 screen that the constructor set.
		Assert.True(texture.pixelInset.width == 1280 && texture.pixelInset.height == 720);
	}

	[Fact]
	public void KeptObjectSurvivesALoad()
	{
		var kept = Add<dontdistroy>("Music").gameObject;
		Application.RunFrame();
		Application.LoadLevel("Menu");
		Assert.Same(kept, GameObject.Find("Music"));
		// Destroying the kept object keeps it out of later tests, because the constructor's unload
		// spares kept objects.
		Object.Destroy(kept);
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void SkySphereFacesTheEquatorUnderThePole(bool vertical, bool horizontal)
	{
		Add<SilverLining>("Sky").latitude = 30;
		var sphere = Add<SilverLiningSphereOrientor>("Stars");
		sphere.flipVertical = vertical;
		sphere.flipHorizontal = horizontal;
		Application.RunFrame();
		// At latitude 30 the pole is (0, 0.5, 0.866) and the equator direction is (0, 0.866,
		// -0.5). Forward is expected along the equator direction and up along the pole, each
		// negated by its flip.
		Near(new Vector3(0, 0.8660254f, -0.5f) * (horizontal ? -1 : 1), sphere.transform.rotation * Vector3.forward);
		Near(new Vector3(0, 0.5f, 0.8660254f) * (vertical ? -1 : 1), sphere.transform.rotation * Vector3.up);
	}

	[Fact]
	public void LightsLineUpByTheirDistance()
	{
		// position is static and shared by every light, so it is reset first. Three lights with
		// distance 5 are then expected at x 0, 5 and 10 in creation order.
		lightsscripttest.position = 0;
		var lights = Enumerable.Range(0, 3).Select(i => Add<lightsscripttest>("Light")).ToArray();
		foreach (var light in lights) light.distance = 5;
		Application.RunFrame();
		Assert.Equal(new[] { 0f, 5f, 10f }, lights.Select(l => l.transform.position.x));
	}
}
