/*
 * Drives the main-menu, settings, car-store and camera scripts through the shared GameTest helpers
 * and checks the scene objects, saved PlayerPrefs values and engine log entries they leave behind.
 * Each test seeds PlayerPrefs before calling Load, so the scripts read those values when the scene
 * starts. It then calls script methods directly as if buttons were pressed, and uses Program.Step
 * where the expected changes only appear after a frame. Visibility is checked in pairs, so each
 * transition must both show its target and hide what it replaced.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Prefix of the log entries expected from calls into the Android activity, such as
	/// StartGameCha, Quit and AddCoin.
	/// </summary>
	const string Activity = "android: UnityPlayer.currentActivity.";

	[Fact]
	public void MainMenuButtons () {
		// The stored score is expected to appear verbatim in the menu's score label once the scene
		// loads.
		PlayerPrefs.SetInt ("score", 1200);
		Load ("mainmenu");
		Assert.Equal ("1200", Script<Text> ("score").text);
		MenuController menu = Script<MenuController> ("MenuController");
		menu.Play ();
		Assert.True (Shown ("cars") && Shown ("car_panel") && !Shown ("menu"));
		Assert.True (Logged (Activity + "StartGameCha()"));
		menu.store_back ();
		Assert.True (!Shown ("cars") && !Shown ("car_panel") && Shown ("menu"));
		menu.Quit ();
		Assert.True (Shown ("Qpanal") && !Shown ("menu"));
		menu.QuitYes ();
		Assert.True (Logged (Activity + "Quit()"));
		menu.QuitNo ();
		Assert.True (!Shown ("Qpanal") && Shown ("menu"));
		menu.setting ();
		Assert.True (Shown ("Settingcanvas") && !Shown ("menu"));
		menu.back_setting ();
		Assert.True (!Shown ("Settingcanvas") && Shown ("menu"));
		menu.more ();
		// Only the prefix is checked, so any developer id after "id=" passes.
		Assert.Contains (Engine.log, l => l.StartsWith ("url: https://store.example/apps/dev?id="));
		menu.share ();
		Assert.Contains ("android: ShareClass.instance().ShareOnClick(Snow Fast Hill Track Racing\nhttps://store.example/apps/details?id=com.example.racing)", Engine.log);
		Assert.Equal (8, Engine.log.Count (l => l == "sound: click"));
	}

	[Fact]
	public void ButtonsAreSilentWithSoundOff () {
		// Saving "OFF" before Load makes the menu start with sound off, so none of the following
		// button calls may log a click.
		PlayerPrefs.SetString ("SoundStatus", "OFF");
		Load ("mainmenu");
		MenuController menu = Script<MenuController> ("MenuController");
		menu.Play ();
		menu.Quit ();
		menu.QuitYes ();
		menu.QuitNo ();
		menu.setting ();
		menu.back_setting ();
		menu.more ();
		menu.share ();
		Assert.DoesNotContain ("sound: click", Engine.log);
		// Quitting must still reach the activity when sound is off; only the click sound is
		// suppressed.
		Assert.True (Logged (Activity + "Quit()"));
	}

	[Fact]
	public void EscapeOpensQuitThenClosesTheOpenOverlay () {
		Load ("mainmenu");
		// With no overlay open, the first Escape opens the quit panel and the second closes it
		// again.
		Escape ();
		Assert.True (Shown ("Qpanal") && !Shown ("menu"));
		Escape ();
		Assert.True (!Shown ("Qpanal") && Shown ("menu"));
		Script<MenuController> ("MenuController").setting ();
		Escape ();
		// Escape from settings must return straight to the menu without also opening the quit
		// panel.
		Assert.True (!Shown ("Settingcanvas") && !Shown ("Qpanal") && Shown ("menu"));
	}

	[Fact]
	public void SoundAndMusicSettings () {
		Load ("mainmenu");
		Assert.Equal ("ON", PlayerPrefs.GetString ("SoundStatus"));
		Assert.Equal ("ON", PlayerPrefs.GetString ("MusicStatus"));
		audio settings = Script<audio> ("Settingcanvas");
		settings.SoundChange ();
		settings.MusicChange ();
		Assert.Equal ("OFF", PlayerPrefs.GetString ("SoundStatus"));
		Assert.Equal ("SoundOff", Script<Image> ("SoundButton").sprite.name);
		Assert.Equal ("MusicOff", Script<Image> ("MusicButton").sprite.name);
		Assert.False (Script<AudioSource> ("Music").enabled);
		settings.MusicChange ();
		Assert.Equal ("MusicOn", Script<Image> ("MusicButton").sprite.name);
		Assert.True (Script<AudioSource> ("Music").enabled);
		// Reloading with MusicStatus "OFF" checks that the saved state is applied at startup. The
		// sound button still shows SoundOff because the earlier toggle saved SoundStatus as "OFF".
		PlayerPrefs.SetString ("MusicStatus", "OFF");
		Load ("mainmenu");
		Assert.False (Script<AudioSource> ("Music").enabled);
		Assert.Equal ("SoundOff", Script<Image> ("SoundButton").sprite.name);
	}

	[Fact]
	public void CarStore () {
		// With 3500 coins, buying the 3000-coin car leaves 3500 - 3000 = 500, as asserted below.
		PlayerPrefs.SetInt ("score", 3500);
		Load ("mainmenu");
		Script<MenuController> ("MenuController").Play ();
		Program.Step ();
		Assert.True (Shown ("select_btn") && !Shown ("Price"));
		dragon_store store = Script<dragon_store> ("car_panel");
		store.next ();
		Program.Step ();
		Assert.True (Shown ("car1") && !Shown ("car0"));
		Assert.True (Shown ("buy1") && !Shown ("buy2") && !Shown ("select_btn"));
		Assert.Equal ("价格:3000", Script<Text> ("PriceText").text);
		Assert.True (Obj ("lock").activeSelf);
		store.buy_button ();
		Program.Step ();
		Assert.Equal (500, PlayerPrefs.GetInt ("score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car2"));
		Assert.True (Shown ("select_btn") && !Shown ("Price"));
		store.next ();
		Program.Step ();
		Assert.True (Shown ("buy2") && !Shown ("buy1"));
		Assert.Equal ("价格:5000", Script<Text> ("PriceText").text);
		// Going forward from the last car wraps to car0; going back from car0 wraps to car2, and a
		// second back reaches car1, which is why car_num is saved as 1.
		store.next ();
		Assert.True (Shown ("car0") && !Shown ("car2"));
		store.back (true);
		Assert.True (Shown ("car2") && !Shown ("car0"));
		store.back (true);
		store.selected_car ();
		Program.Step ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car_num"));
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void BuyingWithTooFewCoinsCallsAddCoin () {
		// 2999 is one coin short of the 3000 price, so the purchase must leave the score and the
		// car2 flag unchanged and request coins instead.
		PlayerPrefs.SetInt ("score", 2999);
		Load ("mainmenu");
		Script<MenuController> ("MenuController").Play ();
		Script<dragon_store> ("car_panel").next ();
		Script<dragon_store> ("car_panel").buy_button ();
		Program.Step ();
		Assert.Equal (2999, PlayerPrefs.GetInt ("score"));
		Assert.Equal (0, PlayerPrefs.GetInt ("car2"));
		Assert.True (Shown ("buy1") && !Shown ("select_btn"));
		Assert.True (Logged (Activity + "AddCoin()"));
	}

	[Fact]
	public void PlayerCarPaint () {
		PlayerPrefs.SetInt ("car_num", 2);
		Load ("Level1");
		Assert.Equal ("car2", Script<MeshRenderer> ("Player").material.name);
		// change_mat reads the static car_num, so setting it directly repaints the player without
		// going through the store.
		dragon_store.car_num = 1;
		Script<change_car> ("Player").change_mat ();
		Assert.Equal ("car1", Script<MeshRenderer> ("Player").material.name);
	}

	[Fact]
	public void Cameras () {
		Load ("mainmenu");
		Transform camera = Obj ("Main Camera").transform;
		test_store shop = Script<test_store> ("Main Camera");
		shop.next ();
		Assert.Equal (808.68f, camera.position.x, 2);
		Assert.Equal (2, test_store.car_num);
		shop.back ();
		shop.back ();
		Assert.Equal (782.165f, camera.position.x, 2);
		Assert.Equal (3, test_store.car_num);
		float distance = Vector3.Distance (camera.position, Obj ("cars").transform.position);
		// A press and a 10-unit horizontal mouse move followed by a release should orbit the
		// camera around "cars". The yaw ends at 50 degrees while the distance stays equal to one
		// decimal place.
		Input.mouseDown = true;
		Input.mouseX = 10;
		Program.Step ();
		Input.mouseUp = true;
		Program.Step ();
		Assert.Equal (50, camera.eulerAngles.y, 2);
		Assert.Equal (distance, Vector3.Distance (camera.position, Obj ("cars").transform.position), 1);
		Load ("Level1");
		Script<camhandler> ("Cameras").camra_tabdeel ();
		Assert.True (!Shown ("Camera1") && Shown ("Camera2"));
		Script<camhandler> ("Cameras").camra_tabdeel ();
		Assert.True (Shown ("Camera1") && !Shown ("Camera2"));
	}
}
