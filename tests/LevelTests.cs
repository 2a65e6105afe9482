/*
 * Tests of the level-selection and loading scenes. Each test loads a scene through the host
 * helpers, calls the levelSelection script's button methods directly or sends Escape, and then
 * checks which panels are active, what the Android stub logged, the glow's x position and the
 * static loadlevel name. A scene change shows only after a Step, because a load happens at the end
 * of a frame.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	[Fact]
	public void LevelSelection () {
		Load ("levelselection");
		Assert.True (Shown ("ModelSelectionPanel") && !Shown ("LevelSelectionPanel"));
		// The Android stub logs its class by the last dot-separated part of its name, then the
		// static field, then the method.
		Assert.True (Logged ("android: UnityPlayer.currentActivity.LevelselectCha()"));
		levelSelection levels = Script<levelSelection> ("LevelSelection");
		levels.careermode ();
		Assert.True (Shown ("LevelSelectionPanel") && !Shown ("ModelSelectionPanel"));
		Assert.True (Logged ("android: UnityPlayer.currentActivity.shengyaCha()"));
		levels.lvl3 ();
		Assert.True (Shown ("lock") && !Shown ("unlock"));
		// Compared to three decimal places, as is the glow's x in the later test.
		Assert.Equal (-5.525f, Obj ("glow").transform.localPosition.x, 3);
		Assert.Equal ("level1", levelSelection.loadlevel);
		levels.back ();
		Assert.True (Shown ("ModelSelectionPanel") && !Shown ("LevelSelectionPanel"));
		levels.next ();
		Program.Step ();
		Assert.Equal ("loadingScene", Application.loadedLevelName);
		Load ("levelselection");
		// Each check reloads levelselection, because the previous one left that scene.
		Script<levelSelection> ("LevelSelection").practicemode ();
		Program.Step ();
		Assert.Equal ("practiceModLodingScene", Application.loadedLevelName);
		Load ("levelselection");
		Script<levelSelection> ("LevelSelection").back1 ();
		Program.Step ();
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}

	/// <summary>
	/// At the boundary, 4 completed keeps level two locked and loadlevel on level1, while 5 unlocks
	/// it.
	/// </summary>
	[Theory]
	[InlineData (4, false)]
	[InlineData (5, true)]
	public void LevelTwoUnlocksAtFiveCompleted (int completed, bool unlocked) {
		PlayerPrefs.SetInt ("completed", completed);
		Load ("levelselection");
		Script<levelSelection> ("LevelSelection").lvl2 ();
		Assert.Equal (unlocked, Obj ("unlock").activeSelf);
		Assert.Equal (!unlocked, Obj ("lock").activeSelf);
		Assert.Equal (unlocked ? "level2" : "level1", levelSelection.loadlevel);
	}

	[Fact]
	public void AfterARaceTheListOpensOnTheNextLevel () {
		// Back from a race with 3 levels cleared, the list opens straight on the level panel with
		// the glow on level4, and the script clears fromGamePlay.
		PlayerPrefs.SetInt ("LevelCleared", 3);
		PlayerPrefs.SetInt ("completed", 7);
		RaceManager.fromGamePlay = true;
		Load ("levelselection");
		Assert.True (Shown ("LevelSelectionPanel") && !Shown ("ModelSelectionPanel"));
		Assert.Equal (262.446f, Obj ("glow").transform.localPosition.x, 3);
		Assert.Equal ("level4", levelSelection.loadlevel);
		Assert.False (RaceManager.fromGamePlay);
	}

	[Fact]
	public void EscapeGoesBackAPanelThenToTheMenu () {
		Load ("levelselection");
		Script<levelSelection> ("LevelSelection").careermode ();
		// The first Escape closes the level panel without leaving the scene; the second leaves for
		// the menu.
		Escape ();
		Assert.True (Shown ("ModelSelectionPanel") && !Shown ("LevelSelectionPanel"));
		Assert.Equal ("levelselection", Application.loadedLevelName);
		Escape ();
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingScenesLoadAfterFourSeconds () {
		// With timeScale 0, Frame adds no game time, yet the scene must still change: 39 Steps
		// keep it, the 40th switches. "level3" finds Level3 because LoadLevel matches names
		// ignoring case.
		Time.timeScale = 0;
		levelSelection.loadlevel = "level3";
		Load ("loadingScene");
		Wait (3.9f);
		Assert.Equal ("loadingScene", Application.loadedLevelName);
		Wait (0.1f);
		Assert.Equal ("Level3", Application.loadedLevelName);
		Load ("practiceModLodingScene");
		Wait (4);
		Assert.Equal ("Practice", Application.loadedLevelName);
	}
}
