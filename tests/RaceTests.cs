/*
 * Loads race scenes and drives them by making cars enter named checkpoint triggers, waiting, and
 * invoking RaceManager methods. The tests then read lap, position and state from UI labels, panel
 * visibility, PlayerPrefs and global engine settings. Checkpoints "1" to "4" plus "startcollider"
 * make up a lap. Calling okbtn dismisses the objective and starts play, and some behaviour, such
 * as pausing, depends on that call having happened first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest {
	/// <summary>
	/// Reads the current text of the named Text component; used for the lap, total-lap and position
	/// labels.
	/// </summary>
	static string Label (string name) {
		return Script<Text> (name).text;
	}

	[Fact]
	public void RaceStartsAndCountsLaps () {
		Load ("Level1");
		Assert.Equal (0, Script<CanvasGroup> ("GameplayCanvas").alpha);
		Assert.Equal ("1", Label ("lap"));
		Assert.Equal ("/2", Label ("totallaps"));
		Script<RaceManager> ("RaceManager").okbtn ();
		Assert.False (Shown ("Objective"));
		Assert.Equal (1, Script<CanvasGroup> ("GameplayCanvas").alpha);
		Assert.All (new[] { "Opponent1", "Opponent2", "Opponent3" }, o => Assert.Equal (RigidbodyConstraints.None, Script<Rigidbody> (o).constraints));
		// Crossing the start and all four checkpoints completes lap 1 of 2, so the label moves to
		// "2", and the finish image is only expected after a later wait.
		Enter ("Player", "startcollider", "1", "2", "3", "4");
		Assert.Equal ("2", Label ("lap"));
		Assert.False (Shown ("finishimg"));
		Wait (5);
		Assert.True (Shown ("finishimg"));
	}

	[Fact]
	public void TimedLapAndFinishImages () {
		Load ("Practice");
		// In Practice the lap image appears after 15 waited units and the finish image after 30.
		// No "Trying to Invoke" error may be logged along the way.
		Wait (15);
		Assert.True (Shown ("lapimage"));
		Assert.False (Shown ("finishimg"));
		Wait (15);
		Assert.True (Shown ("finishimg"));
		Assert.DoesNotContain (Engine.log, l => l.StartsWith ("error: Trying to Invoke"));
	}

	[Fact]
	public void WrongDirectionShowsOnACheckpointTakenBackwards () {
		Load ("Level1");
		// Re-entering checkpoint 2 after 3 counts as driving backwards; entering 3 again clears
		// the warning.
		Enter ("Player", "1", "2", "3", "2");
		Assert.True (Shown ("WrongDirection"));
		Enter ("Player", "3");
		Assert.False (Shown ("WrongDirection"));
	}

	[Fact]
	public void OpponentStopsAfterItsLastLap () {
		Load ("Level1");
		RCCCarControllerV2 car = Script<RCCCarControllerV2> ("Opponent1");
		// Two passes through the checkpoints put the opponent on lap 2; entering "4" completes its
		// final lap, which must cut the engine, zero maxspeed and apply full brake.
		Enter ("Opponent1", "startcollider", "1", "2", "3", "4", "1", "2", "3");
		Assert.Equal (2, Script<OpponentScript> ("Opponent1").opponentLap);
		Assert.True (car.engineRunning);
		Enter ("Opponent1", "4");
		Assert.False (car.engineRunning);
		Assert.Equal (0, car.maxspeed);
		Assert.Equal (1, car.brakeInput);
	}

	[Fact]
	public void PositionLabelFollowsOvertakes () {
		Load ("Level1");
		// Opponent1 has passed two checkpoints and Opponent2 one. The player first ties Opponent2
		// and is expected to rank 3/4 ahead of it, then passes three checkpoints and leads at 1/4.
		Enter ("Opponent1", "1", "2");
		Enter ("Opponent2", "1");
		Assert.Equal ("4/4", Label ("position"));
		Enter ("Player", "1");
		Assert.Equal ("3/4", Label ("position"));
		Enter ("Player", "2", "3");
		Assert.Equal ("1/4", Label ("position"));
	}

	[Fact]
	public void WinningPaysAndRecords () {
		PlayerPrefs.SetInt ("score", 100);
		Load ("Level1");
		Script<RaceManager> ("RaceManager").okbtn ();
		// Two full laps win the race: the score goes from 100 to 250, the game freezes with time
		// scale and volume at 0, and the activity is notified.
		Enter ("Player", "startcollider", "1", "2", "3", "4", "1", "2", "3", "4");
		Assert.True (Shown ("LevelClear") && !Shown ("GameplayCanvas"));
		Assert.Equal (250, PlayerPrefs.GetInt ("score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelCleared"));
		Assert.Equal (5, PlayerPrefs.GetInt ("completed"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Logged ("android: UnityPlayer.currentActivity.OnPanelCha()"));
	}

	[Theory]
	[InlineData ("Practice", 4, true)]
	[InlineData ("Level2", 4, true)]
	[InlineData ("Level4", 3, true)]
	[InlineData ("Level4", 4, false)]
	[InlineData ("Level8", 1, true)]
	[InlineData ("Level8", 2, false)]
	public void RaceEndClearsOrFailsByPositionAndLevel (string level, int position, bool cleared) {
		Load (level);
		// The first position - 1 opponents each pass three checkpoints and the player only two, so
		// the player ranks exactly `position`. For example, Level4 with position 3 sends Opponent1
		// and Opponent2 ahead, giving "3/4", which still clears that level, while 4th fails it.
		foreach (string opponent in new[] { "Opponent1", "Opponent2", "Opponent3" }.Take (position - 1))
			Enter (opponent, "1", "2", "3");
		Enter ("Player", "1", "2");
		Assert.Equal (position + "/4", Label ("position"));
		Script<RaceManager> ("RaceManager").RaceEnd ();
		Assert.Equal (cleared, Shown ("LevelClear"));
		Assert.Equal (!cleared, Shown ("LevelFailed"));
		Assert.Equal (cleared ? 150 : 0, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void PauseAndResume () {
		Load ("Level1");
		// Before okbtn starts the race, Escape must not open the pause panel.
		Escape ();
		Assert.False (Shown ("Paused"));
		Script<RaceManager> ("RaceManager").okbtn ();
		Escape ();
		Assert.True (Shown ("Paused") && !Shown ("GameplayCanvas"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Logged ("android: UnityPlayer.currentActivity.OnPanelCha()"));
		Escape ();
		Assert.True (!Shown ("Paused") && Shown ("GameplayCanvas"));
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData ("home", "mainmenu")]
	[InlineData ("next", "levelselection")]
	[InlineData ("restart", "Level3")]
	[InlineData ("home1", "levelselection")]
	[InlineData ("NextBtn", "mainmenu")]
	public void LeavingTheRace (string button, string scene) {
		Load ("Level3");
		// Calls the RaceManager method named by the test data through reflection, then steps a
		// frame so the requested scene load completes.
		typeof (RaceManager).GetMethod (button).Invoke (Script<RaceManager> ("RaceManager"), null);
		Program.Step ();
		Assert.Equal (scene, Application.loadedLevelName);
		// Only the "next" button is expected to open the level-selection panel; home1 reaches the
		// same scene with the panel hidden.
		Assert.Equal (button == "next", scene == "levelselection" && Shown ("LevelSelectionPanel"));
	}

	[Fact]
	public void RespawnAtTheNearestPoint () {
		Load ("Level1");
		Transform car = Obj ("Player").transform;
		Playerrespawn respawn = Script<Playerrespawn> ("Respawn");
		// From (190, 0, 90) the nearest respawn point is expected at (200, 1, 100) facing 180
		// degrees; from (5, 0, 5) it is (0, 1, 0) facing 0.
		car.position = new Vector3 (190, 0, 90);
		respawn.Respawn ();
		Assert.Equal (new Vector3 (200, 1, 100), car.position);
		Assert.Equal (180, car.eulerAngles.y, 2);
		car.position = new Vector3 (5, 0, 5);
		respawn.Respawn ();
		Assert.Equal (new Vector3 (0, 1, 0), car.position);
		Assert.Equal (0, car.eulerAngles.y, 2);
	}
}
