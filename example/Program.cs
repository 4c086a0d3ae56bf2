// The example does Unity's part and no more. It builds each scene's objects as the scene holds them, sets their
// fields as the Inspector would, runs frames through the engine stand-in and sends what clicks and animations send.
using System.Linq;
using UnityEngine;

// Every object here is built through Add: a new GameObject that joins GameObject.scene at once
// with one component of type T, whose Awake and Start wait for the next Application.RunFrame.
T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
void Say(string text) => System.Console.WriteLine("-- " + text);

// Rebuilds the Menu scene by hand after each load. The player object is tagged Player and, like
// Starts, carries dontdistroy. Starts holds one start position and rotation per track, three
// entries for the three tracks in tracksAndCarss. Load gets id 1 and a TweenAlpha. Nothing runs
// until the caller's RunFrame.
mousePress Menu()
{
	var pl = Add<player>("player");
	pl.gameObject.tag = "Player";
	pl.gameObject.AddComponent<dontdistroy>();
	var st = Add<starts>("Starts");
	st.gameObject.AddComponent<dontdistroy>();
	st.pozitii = new[] { new Vector3(0, 1, 0), new Vector3(50, 1, 20), new Vector3(-30, 2, 80) };
	st.rotatie = new[] { new Vector3(0, 0, 0), new Vector3(0, 90, 0), new Vector3(0, 180, 0) };
	var ld = Add<load>("Load");
	ld.id = 1;
	ld.tw = ld.gameObject.AddComponent<TweenAlpha>();
	var mp = Add<mousePress>("Menu");
	mp.menu = true;
	mp.playerVar = pl;
	mp.uiCar = Add<UILabel>("Car");
	mp.uiTrack = Add<UILabel>("Track");
	mp.uiLaps = Add<UILabel>("Laps");
	return mp;
}
// Sums up the menu in one line: the three labels, the player's chosen indexes, and how many of the
// five cars have an active "<car> menu(Clone)" preview. The range 0 to 4 covers exactly the five
// names in tracksAndCarss.
string Choice(mousePress mp) => mp.uiCar.text + ", " + mp.uiTrack.text + ", laps " + mp.uiLaps.text + "; player " + mp.playerVar.idMasina + " "
	+ mp.playerVar.idTraseu + "; previews " + Enumerable.Range(0, 5).Count(i => GameObject.Find(tracksAndCarss.getCar(i) + " menu(Clone)") != null);

// Preloader
Add<dontdistroy>("Music");
var loading = Add<GUITexture>("Loading");
loading.gameObject.AddComponent<loadingScreen>();
var pre = Add<Preloader>("Preloader");
// One frame gives Awake and Start to Music, Loading and Preloader together, so the loading
// screen's size is set before it is read.
Application.RunFrame();
Say("Preloader: loading screen " + loading.pixelInset.width + "x" + loading.pixelInset.height);
// SendMessage stands in for the intro animation's event. The test expects this to load
// Titlescreen, and loading removes every root object that was not kept, so the next line shows
// which of Music and Preloader survived.
pre.gameObject.SendMessage("endAnimation");
Say("intro ends: " + Application.loadedLevelName + "; Music kept " + (GameObject.Find("Music") != null) + ", Preloader kept " + (GameObject.Find("Preloader") != null));

// Titlescreen
Add<Camera>("UI Camera").gameObject.AddComponent<UICamera>();
// With runOnlyOnce, the test expects ScaleStretch to disable itself after its first scaling, so
// later size changes reach it only through the UI camera.
var uiRoot = Add<ScaleStretch>("UI Root");
uiRoot.panelRect = new Vector2(1280, 720);
uiRoot.runOnlyOnce = true;
var title = Add<GUIText>("Title");
var fs = title.gameObject.AddComponent<fontSizeScreens>();
fs.font = title; fs.size800 = 14; fs.size1280 = 20; fs.moreThan1920 = 28;
var table = Add<DynamicTable>("Games");
table.element = new GameObject("Game");
table.element.transform.parent = table.transform;
table.number = 3;
table.refreshOnAwake = true;
var sound = Add<MoreGamesButton2>("Sound");
sound.soundOn = new GameObject("soundOn");
sound.soundOff = new GameObject("soundOff");
var more = Add<MoreGamesButton2>("MoreGames");
Application.RunFrame();
Say("Titlescreen: UI scale " + uiRoot.transform.localScale + ", ScaleStretch enabled " + uiRoot.enabled + ", font " + title.fontSize
	+ ", table " + string.Join(" ", table.elementsList.Select(e => e.name + e.transform.localPosition)));
// Changing the screen size makes UICamera's next Update see a new size and raise onScreenResize.
Screen.width = 1920;
Screen.height = 1440;
Application.RunFrame();
Say("resized to 1920x1440: UI scale " + uiRoot.transform.localScale + ", font " + title.fontSize);
// Each name goes through SendMessage, so only a method that MoreGamesButton2 has runs, and any
// other name is skipped without output.
more.gameObject.SendMessage("OnClick");
foreach (var click in new[] { "clickPreloader", "clickLogo", "clickButtonTilescreen", "clickLogoRacing", "clickMoreGamesPause", "clickMoreGamesRacing", "clickMoreGamesTile", "clickMoreGames", "openCobrand", "idea" })
	more.gameObject.SendMessage(click);
// With the y8 cobrand in a web player, the test expects clickLogo to print an ExternalEval script
// instead of an OpenURL.
more.cobrand = MoreGamesButton2.Cobrands.y8;
Application.isWebPlayer = true;
more.clickLogo();
Application.isWebPlayer = false;
// SendMessage reaches disabled behaviours too, so printing nothing here depends on the button
// checking enabled itself.
more.enabled = false;
more.gameObject.SendMessage("OnClick");
Say("the disabled button's click printed nothing");
// Two toggles return the sound to where it began: volume goes from 1 to 0 with soundOff shown,
// then back to 1.
for (int i = 0; i < 2; i++)
{
	sound.toggleSounds();
	Say("sound toggled: volume " + AudioListener.volume + ", soundOn " + sound.soundOn.activeSelf + ", soundOff " + sound.soundOff.activeSelf);
}
sound.clickPlay();
Say("play: " + Application.loadedLevelName);

// Menu
var menu = Menu();
Application.RunFrame();
Say("Menu: " + Choice(menu) + "; Load removed: " + (GameObject.Find("Load") == null));
for (int i = 0; i < 5; i++) menu.nextCar();
menu.prevCar();
menu.nextTrack();
menu.nextLap();
Say("next car x5, prev car, next track, next lap: " + Choice(menu));
menu.startRace();
Say("start race: " + Application.loadedLevelName);

// Racing
new GameObject("MainMenu");
// The Racing scene is built around what the menu left behind, and its first frame places the
// chosen track and car. The Fade tween is set to fall to 0.
var race = Add<load>("Load");
race.menuRace = Add<CarMain>("CarMain");
race.menuRaceObj = new GameObject("RaceMenu");
race.menuRaceObj.SetActive(false);
race.tw = Add<TweenAlpha>("Fade");
race.tw.to = 0f;
var cam = Add<CameraControl>("Main Camera");
cam.views = new[] { new GameObject("Chase").transform, new GameObject("Hood").transform };
cam.views[1].position = new Vector3(0, 2, 1);
var truck = Add<ConfigurableJoint>("Truck");
truck.transform.position = new Vector3(10, 0, 10);
var trailer = truck.gameObject.AddComponent<addTrailer>();
trailer.truck = truck;
trailer.trailerPosition = new Vector3(0, 0, 8);
Add<SilverLining>("SilverLining").latitude = 45;
var stars = Add<SilverLiningSphereOrientor>("Stars");
var lights = new[] { Add<lightsscripttest>("Light"), Add<lightsscripttest>("Light"), Add<lightsscripttest>("Light") };
foreach (var l in lights) l.distance = 5;
// A leading '/' makes GameObject.Find accept only a root object, so an object of the same name
// nested under another is not picked.
var car = "/" + menu.playerVar.masina + "(Clone)";
Application.RunFrame();
Say("Racing, first frame: time scale " + Time.timeScale + ", track " + (GameObject.Find(menu.playerVar.traseu + "(Clone)") != null) + ", car at "
	+ GameObject.Find(car).transform.position + " facing " + GameObject.Find(car).transform.rotation * Vector3.forward + ", Cars[0] "
	+ race.menuRace.Cars[0].gameObject.name + ", RaceMenu " + race.menuRaceObj.activeSelf + ", MainMenu removed " + (GameObject.Find("MainMenu") == null));
Say("trailer at " + GameObject.Find("trailer(Clone)").transform.position + ", joined " + (truck.connectedBody != null)
	+ "; stars look at " + stars.transform.rotation * Vector3.forward + " up " + stars.transform.rotation * Vector3.up
	+ "; lights at " + string.Join(" ", lights.Select(l => l.transform.position.x)));
// The second frame shows the fade still running on unscaled time while timeScale stays slowed. The
// test expects Load to be gone by now.
Application.RunFrame();
Say("second frame: Load removed " + (GameObject.Find("Load") == null) + ", fade at " + race.tw.value + " while the scene runs at " + Time.timeScale);
// id 7 steps CameraControl to its next view. From view 0, the first press moves the camera to Hood
// at (0,2,1) and the second brings it back to Chase at (0,0,0).
var button = Add<mousePress>("CameraButton");
button.id = 7;
for (int i = 0; i < 2; i++)
{
	button.gameObject.SendMessage("OnMouseDown");
	Say("camera button: camera at " + cam.transform.position);
}
// id 8 is expected to load level 0. The Player-tagged count then shows what survived that load.
button.id = 8;
button.gameObject.SendMessage("OnMouseDown");
Say("back button: level " + Application.loadedLevel + ", Player-tagged objects " + GameObject.FindGameObjectsWithTag("Player").Length);

// Back in the menu (level 0, its intro and Play again)
menu = Menu();
// If the earlier player was kept through the loads, Menu() has added a second Player-tagged
// object. With two players, the test expects Load with id 1 to leave a single one and remove
// Starts.
Application.RunFrame();
Say("Menu again: Player-tagged objects " + GameObject.FindGameObjectsWithTag("Player").Length + ", Starts " + (GameObject.Find("Starts") != null) + "; " + Choice(menu));
menu.nextCar();
Say("next car: " + Choice(menu));
