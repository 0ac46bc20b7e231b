// The Gameplay scene as it would be saved: each object named after the field that holds it.
// Levels 3, 6, 9 and 12 hold three trucks of their own; the others park the garage's bus. Even
// levels show an objective, odd ones are timed, and level 2 plays its cutscene last.
using UnityEngine;
using UnityEngine.UI;

static class GameplayScene
{
	public static void Build ()
	{
		UIManager ui = Make.Obj ("UIManager").AddComponent<UIManager> ();
		GameObject u = ui.gameObject;
		ui.GamePlayPanel = Make.Obj ("GamePlayPanel", u);
		Make.Text ("TimerText", Make.Obj ("Timer", ui.GamePlayPanel));
		GameObject parkingImage = Make.Obj ("ParkingImage", ui.GamePlayPanel);
		parkingImage.AddComponent<Image> ().fillAmount = 0;
		ui.ObjectivePanel = Make.Obj ("ObjectivePanel", u);
		Make.Text ("ObjectiveText", Make.Obj ("ObjectiveBox", ui.ObjectivePanel));
		ui.LevelCompletePanel = Make.Obj ("LevelCompletePanel", u);
		Make.Text ("RewardText", Make.Obj ("RewardBox", ui.LevelCompletePanel));
		ui.PausePanel = Make.Obj ("PausePanel", u);
		ui.LevelFailedPanel = Make.Obj ("LevelFailedPanel", u);
		ui.LoadingPanel = Make.Obj ("LoadingPanel", u);
		ui.FPSPanel = Make.Obj ("FPSPanel", u);
		ui.MiniManpCanvas = Make.Obj ("MiniManpCanvas", u);
		ui.RccCanvas = Make.Obj ("RccCanvas", u);

		GameObject buses = Make.Obj ("BusSelection");
		buses.AddComponent<BusSelection> ();
		for (int i = 0; i < 3; i++) {
			Vehicle ("Bus" + i, buses);
		}

		LevelThings things = Make.Obj ("LevelThings").AddComponent<LevelThings> ();
		LevelManager levelManager = Make.Obj ("LevelManager").AddComponent<LevelManager> ();
		int count = SessionManager.TotalLevels + 1;
		things.LevelData = new LevelThings.levels[count];
		levelManager.levelsInfo = new LevelDetail[count];
		for (int l = 0; l < count; l++) {
			string name = "Level" + l;
			GameObject level = Make.Obj (name, things.gameObject, false);
			bool trucks = l > 0 && l % 3 == 0;
			Level script = level.AddComponent<Level> ();
			script.levelthing = new Level.CarsData[trucks ? 3 : 1];
			for (int v = 0; v < script.levelthing.Length; v++) {
				GameObject parking = Make.Obj (name + "Parking" + v, level, false, v * 10, 40);
				parking.tag = Constants.tagParking;
				Collider spot = parking.AddComponent<Collider> ();
				spot.isTrigger = true;
				spot.size = new Vector3 (4, 2, 8);
				parking.AddComponent<bl_MiniMapItem> ();
				script.levelthing [v] = new Level.CarsData {
					Name = trucks ? "Truck" + v : "Bus",
					Vehicle = trucks ? Vehicle (name + "Truck" + v, level) : null,
					StartingPoint = Make.Obj (name + "Start" + v, level, true, v * 10),
					Parking = parking
				};
			}
			script.ParkingSprite = Make.Obj (name + "ParkingSprite", level);
			script.useUpperStands = trucks;
			script.UpperStand = trucks ? Make.Obj (name + "UpperStand", level) : null;
			LevelDetail detail = level.AddComponent<LevelDetail> ();
			detail.description = name;
			levelManager.levelsInfo [l] = detail;
			things.LevelData [l] = new LevelThings.levels {
				Name = name,
				level = level,
				useTime = l % 2 == 1,
				time = 30,
				useObjective = l % 2 == 0,
				Objective = trucks ? "Park the three trucks" : "Park the bus in its spot",
				HaveCutscene = l == 2,
				Cutscene = l == 2 ? Make.Obj (name + "Cutscene", level, false) : null,
				CutsceneTime = 4,
				PlayOnLast = true
			};
		}

		GamePlayManager game = Make.Obj ("GamePlayManager").AddComponent<GamePlayManager> ();
		game.mUImanager = ui;
		game.mLevelthings = things;
		game.ParkingImage = parkingImage;
		game.RccCamera = Make.Obj ("RccCamera").AddComponent<RCC_Camera> ();
		game.MiniMapController = Make.Obj ("MiniMapController").AddComponent<bl_MiniMap> ();
		Make.Obj ("RCC_SceneManager").AddComponent<RCC_SceneManager> ();

		GameObject signal = Make.Obj ("TrafficSignal");
		SignalController lights = signal.AddComponent<SignalController> ();
		lights.redMat = new Material { name = "RedLightMat" };
		lights.redMatColorOn = new Color (1, 0, 0);
		lights.redMatColorOff = new Color (0.2f, 0, 0);
		lights.yellowMat = new Material { name = "YellowLightMat" };
		lights.yellowMatColorOn = new Color (1, 1, 0);
		lights.yellowMatColorOff = new Color (0.2f, 0.2f, 0);
		lights.greenMat = new Material { name = "GreenLightMat" };
		lights.greenMatColorOn = new Color (0, 1, 0);
		lights.greenMatColorOff = new Color (0, 0.2f, 0);
		SignalInfo info = signal.AddComponent<SignalInfo> ();
		info.red = Make.Obj ("RedLight", signal);
		info.yellow = Make.Obj ("YellowLight", signal);
		info.green = Make.Obj ("GreenLight", signal);
		Make.Obj ("TSTrafficLightGroupManager").AddComponent<TSTrafficLightGroupManager> ();
		Make.Obj ("GravityController").AddComponent<GravityController> ();
		Make.Obj ("LevelIntro").AddComponent<scriptToClose> ();
	}

	/// <summary>
	/// A drivable vehicle, inactive until its level uses it.
	/// </summary>
	static GameObject Vehicle (string name, GameObject parent)
	{
		GameObject vehicle = Make.Obj (name, parent, false);
		vehicle.AddComponent<RCC_CarControllerV3> ();
		vehicle.AddComponent<PlayerThings> ();
		vehicle.AddComponent<Collider> ().size = new Vector3 (2, 2, 6);
		ChangeBusMaterial paint = vehicle.AddComponent<ChangeBusMaterial> ();
		paint.useColor = true;
		paint.useTexture = true;
		paint.colors = new [] { new Color (1, 0.8f, 0) };
		paint.textures = new [] { new Texture { name = name + "Skin" } };
		paint.mats = new [] { new Material { name = name + "Paint" } };
		return vehicle;
	}
}
