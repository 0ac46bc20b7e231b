/*
 * Checks the main menu and garage flow through Play's commands: launch, tutorial, game modes, bus
 * browsing and buying, track selection, level buttons and small menu helpers. Each test starts
 * from fresh prefs through Start, then follows panel visibility, saved prefs and the ad and
 * analytics lines in the console log. Several tests show that a menu step is refused until a
 * precondition holds: a picked game mode, an unlocked bus, or enough cash. On refusal the same
 * panel stays up, or another panel opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MainMenuTests
{
	[Fact]
	public void LaunchMakesManagersOnceAndShowsTheMenu ()
	{
		// Launch requests a rewarded video and logs the launch event. The saved 250 cash is shown
		// with a dollar sign.
		Start ((Constants.CTOTALCASH, 250));
		Assert.Contains ("[Ads] rewarded video requested", Log);
		Assert.Contains ("[Analytics] GameLaunch", Log);
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("Garage"));
		Assert.Equal ("MMMusic", Get<AudioSource> ("Music").clip.name);
		Assert.True (Get<AudioSource> ("Music").isPlaying);
		Assert.Equal ("250$", Text ("CashText"));
		// Going to a level and back reloads the menu. SoundManager and CashBundles must still
		// exist only once, not once per visit.
		Do ("click LevelSelection LevelClicked 0", "click UIManager BTNclickMainMenu");
		Assert.True (Shown ("MainMenu"));
		Assert.Single (Engine.objects, o => o.name == "SoundManager");
		Assert.Single (Engine.objects, o => o.name == "CashBundles");
	}

	[Fact]
	public void EscapeShowsTheExitPanel ()
	{
		Start ();
		// Escape on the menu opens the exit panel.
		Do ("key Escape");
		Assert.True (Shown ("Exit"));
	}

	[Fact]
	public void TutorialOpensWithItsEventAndCloses ()
	{
		Start ();
		// Opening the tutorial logs its help event.
		Assert.Contains ("[Analytics] help-ban-click", Do ("click MainMenu openTuttorialPanel"));
		Assert.True (Shown ("TutorialPanel"));
		Do ("click MainMenu closeTuttorialPanel");
		Assert.False (Shown ("TutorialPanel"));
	}

	[Fact]
	public void PlayOpensTheGarageAfterItsAdAndEvent ()
	{
		Start ();
		// Play shows an interstitial tagged PlayBtn and logs the play event before the garage
		// opens.
		string log = Do ("click MainMenu openVehicalSelection");
		Assert.Contains ("[Ads] interstitial shown at PlayBtn", log);
		Assert.Contains ("[Analytics] play-btn-click", log);
		Assert.True (Shown ("Garage") && Shown ("VehicalSelection"));
		Assert.False (Shown ("MainMenu"));
	}

	[Fact]
	public void GameModesGoOnOnlyAfterAPick ()
	{
		Start ();
		// With no mode picked yet, openVehicalSelections leaves the GameModes panel up.
		Do ("click MainMenu SetActive false", "click GameModes SetActive true", "click GameModes openVehicalSelections");
		Assert.True (Shown ("GameModes"));
		Do ("click GameModes selectGameMode 1");
		Assert.Equal ("ChellangeModeSelected", Get<Image> ("ChellangeModeImg").sprite.name);
		// Picking free mode swaps its image to the selected sprite and returns the challenge image
		// to normal. Picking a mode leaves CurrentLevel at 0.
		Do ("click GameModes selectGameMode 0");
		Assert.Equal ("FreeModeSelected", Get<Image> ("FreeModeImg").sprite.name);
		Assert.Equal ("ChellangeModeNormal", Get<Image> ("ChellangeModeImg").sprite.name);
		Assert.Equal (0, SessionManager.CurrentLevel);
		// With a mode picked, the same call closes GameModes and activates VehicalSelection.
		Do ("click GameModes openVehicalSelections");
		Assert.False (Shown ("GameModes"));
		Assert.True (Obj ("VehicalSelection").activeSelf);
		Do ("click GameModes SetActive true", "click GameModes openMainMenu");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("GameModes"));
	}

	[Fact]
	public void BrowsingShowsOneBusAndKeepsOnlyAnUnlockedOneSelected ()
	{
		// The saved selection moves only onto unlocked buses. Browsing to bus 1, which shows its
		// 500 buy button, keeps 0. Bus 2, unlocked by the pref, becomes 2.
		Start ((Constants.CUNLOCKEDVEHICLES + 2, 1));
		Do ("click MainMenu openVehicalSelection", "click VehicalSelection nextBtnClick");
		Assert.True (Shown ("Bus1"));
		Assert.False (Shown ("Bus0"));
		Assert.Equal ("Buy 500", Text ("Bus1BuyText"));
		Assert.True (Shown ("Bus1BuyBtn"));
		Assert.Equal (0, PlayerPrefz.GetSelectedVehicle ());
		Do ("click VehicalSelection nextBtnClick");
		Assert.Equal ("Buy 1000", Text ("Bus2BuyText"));
		Assert.True (Shown ("Bus2SelectedBtn"));
		// Bus 2 is the last bus, so the next button hides. Returning to bus 0, the first, hides
		// the back button.
		Assert.False (Shown ("VehicalNextBtn"));
		Assert.Equal (2, PlayerPrefz.GetSelectedVehicle ());
		Do ("click VehicalSelection backBtnClick", "click VehicalSelection backBtnClick");
		Assert.False (Shown ("VehicalBackBtn"));
		Assert.Equal (0, PlayerPrefz.GetSelectedVehicle ());
	}

	[Fact]
	public void BuyingWithEnoughCashUnlocksDeductsAndSelects ()
	{
		// With 600 cash, selecting locked bus 1 opens the unlock panel at its price of 500.
		Start ((Constants.CTOTALCASH, 600));
		Do ("click MainMenu openVehicalSelection", "click VehicalSelection nextBtnClick", "click VehicalSelection selectVehical");
		Assert.True (Shown ("UnlockPanel"));
		Assert.Equal ("500  $", Text ("UnlockPCashText"));
		// Confirming unlocks bus 1, leaves 600 - 500 = 100 and selects it.
		Do ("click VehicalSelection buyYesClick");
		Assert.Equal (1, PlayerPrefz.GetUnlockedVehicle (1));
		Assert.False (Shown ("Bus1Locked") || Shown ("UnlockPanel"));
		Assert.Equal (100, Cash);
		Assert.Equal (1, PlayerPrefz.GetSelectedVehicle ());
	}

	[Fact]
	public void BuyingWithTooLittleCashOpensTheWatchVideoPanel ()
	{
		// With 100 cash, less than bus 1's 500, selecting it opens the watch-video panel instead
		// of the unlock panel.
		Start ((Constants.CTOTALCASH, 100));
		Do ("click MainMenu openVehicalSelection", "click VehicalSelection nextBtnClick", "click VehicalSelection selectVehical");
		Assert.True (Shown ("WatchVideoPanel"));
		Assert.Equal ("500", Text ("WatchVideoCashText"));
		// buyBtnClick 2 opens the unlock panel for bus 2 at 1000. Confirming there falls back to
		// the video panel and leaves both cash and the lock unchanged.
		Do ("click VehicalSelection wathcVideo", "click VehicalSelection buyBtnClick 2");
		Assert.False (Shown ("WatchVideoPanel"));
		Assert.Equal ("1000  $", Text ("UnlockPCashText"));
		Do ("click VehicalSelection buyYesClick");
		Assert.True (Shown ("WatchVideoPanel"));
		Assert.Equal (0, PlayerPrefz.GetUnlockedVehicle (2));
		Assert.Equal (100, Cash);
		Do ("click VehicalSelection closeUnlockPanel", "click VehicalSelection closeWatchVideoPanel");
		Assert.False (Shown ("UnlockPanel") || Shown ("WatchVideoPanel"));
	}

	[Fact]
	public void TheGarageLeadsToLevelsOnlyOnAnUnlockedBus ()
	{
		Start ();
		// openLevelSelection is refused while the browsed bus is locked. Backing to bus 0 lets it
		// through and closes the garage.
		Do ("click MainMenu openVehicalSelection", "click VehicalSelection nextBtnClick", "click VehicalSelection openLevelSelection");
		Assert.True (Shown ("VehicalSelection"));
		Assert.False (Shown ("LevelSelection"));
		Do ("click VehicalSelection backBtnClick", "click VehicalSelection openLevelSelection");
		Assert.True (Shown ("LevelSelection"));
		Assert.False (Shown ("Garage") || Shown ("VehicalSelection"));
		Do ("click LevelSelection BtnBack", "click VehicalSelection openMainMenu");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("Garage") || Shown ("VehicalSelection"));
	}

	[Fact]
	public void TrackSelectionCentresTheBrowsedItemAndSavesIt ()
	{
		Start ((Constants.CCURRENTVEHICLE, 1));
		Do ("click TrackSelection SetActive true");
		// The saved vehicle 1 puts Track1 at local x 0, with its neighbours 10 either side. Each
		// next or back shifts every item by 10.
		Assert.Equal (new [] { -10f, 0, 10 }, new [] { "Track0", "Track1", "Track2" }.Select (t => Obj (t).transform.localPosition.x));
		Assert.True (Shown ("TrackBackBtn") && Shown ("TrackNextBtn"));
		Do ("click TrackSelection nextBtnClick");
		Assert.Equal (-10, Obj ("Track1").transform.localPosition.x);
		Assert.Equal (0, Obj ("Track2").transform.localPosition.x);
		// Track2 is the last item, so next hides, and the selected button stays hidden until the
		// browsed item is actually selected.
		Assert.False (Shown ("TrackNextBtn") || Shown ("TrackSelectedBtn"));
		Do ("click TrackSelection selectVehical");
		Assert.Equal (2, PlayerPrefz.GetSelectedVehicle ());
		Assert.True (Shown ("TrackSelectedBtn"));
		Do ("click TrackSelection backBtnClick", "click TrackSelection backBtnClick");
		Assert.Equal (0, Obj ("Track0").transform.localPosition.x);
		Assert.Equal (10, Obj ("Track1").transform.localPosition.x);
		Assert.False (Shown ("TrackBackBtn"));
		// Picking a season shows a loading screen that is gone after 2 seconds.
		Do ("click TrackSelection selectSeason 0");
		Assert.True (Shown ("LoadingScreen"));
		Do ("wait 2");
		Assert.False (Shown ("LoadingScreen"));
	}

	[Fact]
	public void LevelButtonsOpenUpToTheSavedCountAndAVideoOpensOneMore ()
	{
		// A saved count of 2 opens buttons up to LevelButton2 and locks LevelButton3.
		Start ((Constants.CUNLOCKEDLEVELS, 2));
		Do ("click LevelSelection SetActive true");
		Assert.True (Get<Button> ("LevelButton2").interactable);
		Assert.False (Shown ("LevelButton2Lock"));
		Assert.False (Get<Button> ("LevelButton3").interactable);
		Assert.True (Shown ("LevelButton3Lock"));
		// The unlock video raises the count to 3 and opens button 3.
		Do ("click LevelSelection UnlockLevel");
		Assert.True (Get<Button> ("LevelButton3").interactable);
		Assert.False (Shown ("LevelButton3Lock"));
		Assert.Equal (3, PlayerPrefz.GetTotalUnlockedLevels ());
		Do ("click LevelSelection BtnBack");
		Assert.True (Shown ("Garage") && Shown ("VehicalSelection"));
		// Clicking a level shows an interstitial before it sets CurrentLevel and loads that level.
		Assert.Contains ("[Ads] interstitial shown", Do ("click LevelSelection LevelClicked 2"));
		Assert.Equal (2, SessionManager.CurrentLevel);
		Assert.True (Shown ("Level2"));
	}

	[Fact]
	public void MainMenuVideoAddsItsReward ()
	{
		Start ((Constants.CTOTALCASH, 5));
		// The menu's video adds 100, so 5 becomes 105.
		Do ("click MainMenu wathcVideo");
		Assert.Equal (105, Cash);
	}

	[Fact]
	public void MenuHelpersRestartTimeAndHideThemselves ()
	{
		Start ();
		// VehicleReset starts hidden. Enabling it restores time to 1 and moves it from x 5 to 3,
		// and returning to the main menu hides it again.
		Assert.False (Shown ("VehicleReset"));
		Do ("click MainMenu openVehicalSelection");
		Obj ("VehicleReset").transform.localPosition = new Vector3 (5, 0, 0);
		Time.timeScale = 0;
		Do ("click VehicleReset SetActive true");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (3, Obj ("VehicleReset").transform.localPosition.x);
		Assert.True (Shown ("VehicleReset"));
		Do ("click VehicalSelection openMainMenu");
		Assert.False (Shown ("VehicleReset"));
		Time.timeScale = 0;
		// Re-enabling Popup restores time to 1, and the popup hides itself between 2.4 and 2.6
		// seconds later.
		Do ("click Popup SetActive false", "click Popup SetActive true", "wait 2.4");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("Popup"));
		Do ("wait 0.2");
		Assert.False (Shown ("Popup"));
	}
}
