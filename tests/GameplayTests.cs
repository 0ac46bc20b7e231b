/*
 * Drives the gameplay scene through Play's text commands and checks what the player would see: the
 * saved bus and its objective, the parking fill and reward, multi-truck levels, the countdown
 * failure, pause, scene reloads, traffic lights, bus paint and sound settings. Each test opens a
 * level through Level, which resets the engine with the given prefs first, so no state carries
 * over between tests. Time moves only through "wait" commands. The waits therefore encode the
 * game's delays: three seconds in a spot to park, and about two more before the complete panel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameplayTests
{
	/// <summary>
	/// Play.Start resets everything, so prefs must be passed here rather than set afterwards. The
	/// level is then opened the way its selection button would open it.
	/// </summary>
	static void Level (int level, params (string, int)[] prefs)
	{
		Start (prefs);
		Do ("click LevelSelection LevelClicked " + level);
	}

	static void Park (string vehicle, string parking)
	{
		// Parking needs three seconds in the spot, so the extra 0.1 second lets the fill finish
		// before the caller asserts.
		Do ("move " + vehicle + " " + parking, "wait 3.1");
	}

	[Fact]
	public void LevelStartsWithTheSavedBusAndItsObjective ()
	{
		// A saved current vehicle of 1 must bring up Bus1 instead of Bus0.
		Level (0, (Constants.CCURRENTVEHICLE, 1));
		Assert.True (Shown ("Level0") && Shown ("Bus1"));
		Assert.False (Shown ("Bus0") || Shown ("Level1") || Shown ("Timer"));
		Assert.Equal ("GPMusic", Get<AudioSource> ("Music").clip.name);
		Assert.True (Shown ("ObjectivePanel"));
		Assert.Equal ("Park the bus in its spot", Text ("ObjectiveText"));
		// The objective panel holds time at zero until it is dismissed.
		Assert.Equal (0, Time.timeScale);
		Do ("click UIManager ExitObjectivePanel");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("GamePlayPanel"));
		// After dismissal, the camera and the minimap both follow the chosen bus.
		Assert.Same (Get<RCC_CarControllerV3> ("Bus1"), Get<RCC_Camera> ("RccCamera").playerCar);
		Assert.Same (Obj ("Bus1"), Get<bl_MiniMap> ("MiniMapController").Target);
	}

	[Fact]
	public void TruckLevelsKeepTheirOwnVehiclesAndParkTheOthers ()
	{
		// Unlike level 0, level 3 shows the timer. Only its first truck is controllable, and the
		// third waits at x 20 for its turn.
		Level (3);
		Assert.True (Shown ("Timer"));
		Assert.False (Shown ("Bus0") || Shown ("Level3UpperStand") || Shown ("Level3Parking1"));
		Assert.True (Get<RCC_CarControllerV3> ("Level3Truck0").canControl);
		Assert.False (Get<RCC_CarControllerV3> ("Level3Truck2").canControl);
		Assert.Equal (20, Obj ("Level3Truck2").transform.position.x);
	}

	[Fact]
	public void ParkingFillsOverThreeSecondsThenCompletesWithTheReward ()
	{
		Level (0, (Constants.CTOTALCASH, 10));
		Do ("click UIManager ExitObjectivePanel", "move Bus0 Level0Parking0", "wait 1.5");
		// After 1.5 of the three seconds, the fill should stand near half.
		Assert.InRange (Get<Image> ("ParkingImage").fillAmount, 0.45f, 0.55f);
		// Leaving the spot resets the fill to zero, so the next Park has to sit the full three
		// seconds again.
		Do ("move Bus0 Level0Start0", "wait 0.1");
		Assert.Equal (0, Get<Image> ("ParkingImage").fillAmount);
		Park ("Bus0", "Level0Parking0");
		Assert.True (SessionManager.GameComplete);
		// Completion unlocks one level and adds the reward at once: 10 saved cash plus 200 gives
		// 210.
		Assert.Equal (1, PlayerPrefz.GetTotalUnlockedLevels ());
		Assert.Equal (210, Cash);
		// The complete panel only appears after roughly two further seconds.
		Do ("wait 2.1");
		Assert.True (Shown ("LevelCompletePanel"));
		Assert.Equal ("200", Text ("RewardText"));
		Assert.Equal ("GameCmpltSFX", Get<AudioSource> ("SoundManager").clip.name);
	}

	[Fact]
	public void RewardGrowsWithTheLevelAndACutscenePlaysLast ()
	{
		// Level 2 pays 300, against 200 for level 0. Its cutscene holds the complete panel back
		// past the usual 2.1 seconds.
		Level (2);
		Do ("click UIManager ExitObjectivePanel");
		Park ("Bus0", "Level2Parking0");
		Assert.True (Shown ("Level2Cutscene"));
		Assert.Equal (300, Cash);
		Do ("wait 2.1");
		Assert.False (Shown ("LevelCompletePanel"));
		Do ("wait 2");
		Assert.Equal ("300", Text ("RewardText"));
	}

	[Fact]
	public void ThreeVehiclesAreParkedInTurnBeforeTheLevelCompletes ()
	{
		Level (3);
		// Once the first truck parks, control, camera and minimap pass to the next truck. The used
		// spot is hidden both in the scene and on the minimap.
		Park ("Level3Truck0", "Level3Parking0");
		Assert.Equal (1, SessionManager.VehicleNo);
		Assert.False (SessionManager.GameComplete);
		Assert.False (Get<RCC_CarControllerV3> ("Level3Truck0").canControl || Shown ("Level3Parking0"));
		Assert.True (Get<bl_MiniMapItem> ("Level3Parking0").hidden);
		Assert.True (Get<RCC_CarControllerV3> ("Level3Truck1").canControl);
		Assert.Same (Obj ("Level3Truck1"), Get<bl_MiniMap> ("MiniMapController").Target);
		Assert.Same (Get<RCC_CarControllerV3> ("Level3Truck1"), Get<RCC_Camera> ("RccCamera").playerCar);
		Assert.Equal (0, Get<Image> ("ParkingImage").fillAmount);
		Assert.False (Shown ("Level3UpperStand"));
		// Driving the already parked truck into the next spot must not count, because only the
		// current vehicle advances VehicleNo.
		Do ("move Level3Truck0 Level3Parking1", "wait 0.1", "move Level3Truck0 Level3Start0");
		Assert.Equal (1, SessionManager.VehicleNo);
		Park ("Level3Truck1", "Level3Parking1");
		// The upper stand appears only once the second truck is parked, ahead of the third truck's
		// turn.
		Assert.True (Shown ("Level3UpperStand"));
		Assert.False (SessionManager.GameComplete);
		Park ("Level3Truck2", "Level3Parking2");
		Assert.True (SessionManager.GameComplete);
		Do ("wait 2.1");
		// Parking all three vehicles completes level 3, which pays 350.
		Assert.Equal ("350", Text ("RewardText"));
	}

	[Fact]
	public void TimerCountsDownAndFailsTheLevelOnce ()
	{
		Level (1);
		// After 10 seconds the timer reads 19. Another 20.5 seconds run it out and must show
		// exactly one interstitial.
		Do ("wait 10");
		Assert.Equal ("19", Text ("TimerText"));
		string log = Do ("wait 20.5");
		Assert.Equal (1, log.Count ("[Ads] interstitial shown"));
		Assert.False (Shown ("LevelFailedPanel"));
		// The failed panel and its sound come two seconds after the ad, and time then stops.
		Do ("wait 2");
		Assert.True (Shown ("LevelFailedPanel"));
		Assert.Equal ("GameOverSFX", Get<AudioSource> ("SoundManager").clip.name);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestartsIt ()
	{
		Level (1);
		// Pausing shows an interstitial tagged with the pause placement, and time stays frozen
		// until resume.
		Assert.Contains ("[Ads] interstitial shown at Pause", Do ("click UIManager BTNclickGamePause"));
		Assert.True (Shown ("PausePanel"));
		Assert.False (Shown ("GamePlayPanel"));
		Assert.Equal (0, Time.timeScale);
		Do ("click UIManager BTNclickResumeGame");
		Assert.False (Shown ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LevelEndButtonsReloadTheScenes ()
	{
		Level (0);
		// From level 0, next level loads level 1. Restarting from the pause menu reloads it with
		// time running again.
		Do ("click UIManager BTNclickNextlevel");
		Assert.True (Shown ("Level1"));
		Do ("click UIManager BTNclickGamePause", "click UIManager BTNclickRestartLevel");
		Assert.True (Shown ("Level1"));
		Assert.Equal (1, Time.timeScale);
		// With CurrentLevel already at TotalLevels, next level must end on level 13 and show
		// Level13.
		SessionManager.CurrentLevel = SessionManager.TotalLevels;
		Do ("click UIManager BTNclickNextlevel");
		Assert.Equal (13, SessionManager.CurrentLevel);
		Assert.True (Shown ("Level13"));
		Do ("click UIManager BTNclickMainMenu");
		Assert.True (Shown ("MainMenu"));
	}

	[Fact]
	public void TrafficSignalCyclesItsLightsAndLevelsRaiseTrafficEvents ()
	{
		// The handler is added just before Level and removed right after. It therefore counts only
		// events raised while level 2 loads, and the static event keeps no handler into other
		// tests.
		int raised = 0;
		LevelDetail.TrafficSignalEve count = () => raised++;
		LevelDetail.onTrafficSignalEve += count;
		Level (2);
		LevelDetail.onTrafficSignalEve -= count;
		Assert.Equal (1, raised);
		Assert.Equal ("Level2", Get<LevelManager> ("LevelManager").getCurrentLevel ().description);
		Material red = Get<SignalController> ("TrafficSignal").redMat, yellow = Get<SignalController> ("TrafficSignal").yellowMat;
		// Twenty seconds in, the red light is at full emission. Two seconds later it dims to 0.2
		// while yellow lights up.
		Do ("click UIManager ExitObjectivePanel", "wait 20");
		Assert.Equal (1, red.GetColor ("_EmissionColor").r);
		Do ("wait 2");
		Assert.Equal (0.2f, red.GetColor ("_EmissionColor").r);
		Assert.Equal (1, yellow.GetColor ("_EmissionColor").g);
		// Forcing green leaves only the green light object shown.
		Do ("click TrafficSignal onLight GREEN");
		Assert.True (Shown ("GreenLight"));
		Assert.False (Shown ("RedLight") || Shown ("YellowLight"));
	}

	[Fact]
	public void BusesWearTheirFirstPaint ()
	{
		Level (0);
		// The paint is checked only after a 0.1 second wait, once the level has run.
		Do ("wait 0.1");
		Material paint = Get<ChangeBusMaterial> ("Bus0").mats [0];
		Assert.Equal (0.8f, paint.color.g);
		Assert.Equal ("Bus0Skin", paint.mainTexture.name);
	}

	[Fact]
	public void SoundObeysTheMusicAndSoundSettings ()
	{
		// Music and sound prefs of 1 keep both sources silent. PlayerPrefs.DeleteAll then clears
		// those settings, so the same calls do play.
		Start (("Music", 1), ("sound", 1));
		AudioSource music = Get<AudioSource> ("Music"), sound = Get<AudioSource> ("SoundManager");
		Assert.False (music.isPlaying);
		Do ("click SoundManager PlayMusic BTNClickSFX");
		Assert.False (sound.isPlaying);
		PlayerPrefs.DeleteAll ();
		Do ("click SoundManager PlayMusic GPMusic", "click SoundManager PlayMusic PurchaseSFX");
		Assert.True (music.isPlaying && sound.isPlaying);
		Assert.Equal ("PurchaseSFX", sound.clip.name);
		// Each stop call silences only its own source.
		Do ("click SoundManager StopMusic", "click SoundManager StopSound");
		Assert.False (music.isPlaying || sound.isPlaying);
	}
}
