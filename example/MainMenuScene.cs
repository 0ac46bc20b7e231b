// The MainMenu scene as it would be saved: each object named after the field that holds it.
using UnityEngine;
using UnityEngine.UI;

static class MainMenuScene
{
	public static void Build ()
	{
		SharedContent shared = Make.Obj ("SharedContent").AddComponent<SharedContent> ();
		shared.mainMenu = Make.Obj ("MainMenu").AddComponent<MainMenuController> ();
		shared.mainMenu.sharedContent = shared;
		shared.mainMenu.tuttorialPanel = Make.Obj ("TutorialPanel", shared.mainMenu.gameObject, false);
		shared.coins = Make.Text ("CashText", null);
		shared.coins.gameObject.AddComponent<cashPlusButton> ().cashText = shared.coins;

		shared.gameModes = Make.Obj ("GameModes", null, false).AddComponent<GameModesController> ();
		shared.gameModes.sharedContent = shared;
		shared.gameModes.freeModeImg = Image ("FreeModeImg", shared.gameModes.gameObject, "FreeModeNormal");
		shared.gameModes.chellangeModeImg = Image ("ChellangeModeImg", shared.gameModes.gameObject, "ChellangeModeNormal");
		shared.gameModes.freeModeSpriteSelected = new Sprite { name = "FreeModeSelected" };
		shared.gameModes.chellangeModeSpriteSelected = new Sprite { name = "ChellangeModeSelected" };

		shared.Garage = Make.Obj ("Garage", null, false);
		VehicalSelectionController garage = Make.Obj ("VehicalSelection", null, false).AddComponent<VehicalSelectionController> ();
		shared.vehicalSelection = garage;
		garage.sharedContent = shared;
		garage.Busses = Make.Obj ("Busses", shared.Garage);
		GameObject g = garage.gameObject;
		garage.vehicals = new vehicalSelectionInfo[3];
		for (int i = 0; i < 3; i++) {
			string bus = "Bus" + i;
			GameObject buy = Make.Obj (bus + "BuyBtn", g);
			garage.vehicals [i] = new vehicalSelectionInfo {
				vehical = Make.Obj (bus, garage.Busses),
				locked = Make.Obj (bus + "Locked", g, i > 0),
				selectBtn = Make.Obj (bus + "SelectBtn", g),
				selectedBtn = Make.Obj (bus + "SelectedBtn", g),
				buyBtn = buy,
				buyText = Make.Text (bus + "BuyText", buy, "Buy {##}"),
				unlockCash = i * 500
			};
		}
		garage.backBtn = Make.Obj ("VehicalBackBtn", g);
		garage.nextBtn = Make.Obj ("VehicalNextBtn", g);
		garage.SelectBtn = Make.Obj ("VehicalSelectBtn", g);
		garage.SelectedBtn = Make.Obj ("VehicalSelectedBtn", g);
		garage.buyBtn = Make.Obj ("VehicalBuyBtn", g);
		garage.rightPos = Make.Obj ("VehicalRightPos", g, true, 10).transform;
		garage.centerPos = Make.Obj ("VehicalCenterPos", g).transform;
		garage.leftPos = Make.Obj ("VehicalLeftPos", g, true, -10).transform;
		garage.unlockPanel = Make.Obj ("UnlockPanel", g, false);
		garage.unlockPCashText = Make.Text ("UnlockPCashText", garage.unlockPanel);
		garage.watchVideoPanel = Make.Obj ("WatchVideoPanel", g, false);
		garage.watchVideoCashText = Make.Text ("WatchVideoCashText", garage.watchVideoPanel);

		TrackSelectionController tracks = Make.Obj ("TrackSelection", null, false).AddComponent<TrackSelectionController> ();
		shared.trackSelection = tracks;
		tracks.sharedContent = shared;
		GameObject t = tracks.gameObject;
		tracks.vehicals = new [] { Make.Obj ("Track0", t), Make.Obj ("Track1", t), Make.Obj ("Track2", t) };
		tracks.backBtn = Make.Obj ("TrackBackBtn", t);
		tracks.nextBtn = Make.Obj ("TrackNextBtn", t);
		tracks.SelectBtn = Make.Obj ("TrackSelectBtn", t);
		tracks.SelectedBtn = Make.Obj ("TrackSelectedBtn", t);
		tracks.rightPos = Make.Obj ("TrackRightPos", t, true, 10).transform;
		tracks.centerPos = Make.Obj ("TrackCenterPos", t).transform;
		tracks.leftPos = Make.Obj ("TrackLeftPos", t, true, -10).transform;

		shared.levelselection = Make.Obj ("LevelSelection", null, false).AddComponent<LevelSelection> ();
		shared.levelselection.sharedcontent = shared;
		shared.levelselection.Levels = new GameObject[SessionManager.TotalLevels + 1];
		for (int i = 0; i <= SessionManager.TotalLevels; i++) {
			GameObject level = Make.Obj ("LevelButton" + i, shared.levelselection.gameObject);
			level.AddComponent<Button> ().interactable = false;
			Make.Text ("LevelButton" + i + "Number", level, (i + 1).ToString ());
			Make.Obj ("LevelButton" + i + "Lock", level);
			shared.levelselection.Levels [i] = level;
		}
		shared.loadingScreen = Make.Obj ("LoadingScreen", null, false);
		shared.exit = Make.Obj ("Exit", null, false);
		Make.Obj ("VehicleReset", null, true, 3).AddComponent<vehicleResetMenu> ().vehicleSelec = g;
		Make.Obj ("Popup").AddComponent<scriptToClose> ();
	}

	static Image Image (string name, GameObject parent, string sprite)
	{
		Image image = Make.Obj (name, parent).AddComponent<Image> ();
		image.sprite = new Sprite { name = sprite };
		return image;
	}
}
