/*
 * Drives whole levels through their lifecycle on simulated time: the load and its timed fade-in,
 * the start panel and the typed story, completion and failure with their delayed panels, pause and
 * resume, restart, main menu and next-level navigation, and swapping between the player and the
 * truck. Each test loads a scene through Level.Load or Host.Play, advances the clock with
 * Engine.Run or Engine.Step, and checks HUD objects through the Level's UC, GM and TC handles.
 * Timings are checked just before and just after each expected moment, so a changed delay shows up
 * as a failed assertion. Static GameManager flags and PlayerPrefs are read directly, and they
 * carry across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests
{
	[Fact]
	public void Level_load_fills_the_hud_fades_in_and_shows_the_start_panel_a_second_later()
	{
		// A windowed 0 by 0 request is made first, so the later check shows that the level itself
		// sets 1024 by 576 full screen.
		Screen.SetResolution(0, 0, false);
		Level level = Level.Load("Level_1");
		Assert.Equal("Take the guard down", level.UC.Txt_Task.text);
		Assert.Equal("Chapter 1: The Cell", level.UC.Txt_Chapter.text);
		Assert.Equal(level.GM.Txt_LvlDescription, level.UC.Txt_LvlDescription.text);
		// Score text reads defeated over needed, so a fresh Level_1 shows zero of five.
		Assert.Equal("0 / 5", level.UC.Txt_Score.text);
		Engine.Run(0.5f);
		// Half a second in, the fade alpha is expected near 0.5; the 0.4 to 0.6 window leaves room
		// for frame-step slack.
		Assert.InRange(level.UC.FadeImage.canvasRenderer.GetAlpha(), 0.4f, 0.6f);
		Assert.True(Screen.width == 1024 && Screen.height == 576 && Screen.fullScreen);
		// The start panel is still hidden at 0.9 s and shown at 1.1 s, which pins its delay to
		// about one second; by then the fade has fully cleared.
		Engine.Run(0.4f);
		Assert.False(level.UC.Level_Start.activeSelf);
		Engine.Run(0.2f);
		Assert.True(level.UC.Level_Start.activeSelf);
		Assert.Equal(0f, level.UC.FadeImage.canvasRenderer.GetAlpha());
	}

	[Fact]
	public void The_start_button_closes_its_panel_then_the_story_types_and_starts_the_game()
	{
		Level level = Level.Load("Level_1");
		// Runs past the one-second start delay so that the start panel and its button exist before
		// the tap.
		Engine.Run(1.1f);
		bool started = false;
		// The listener records GameStartEvent, so the test can show that the game starts only on
		// the final Next tap and not when the story text ends.
		level.GM.GameStartEvent.AddListener(() => started = true);
		Assert.True(level.Tap("Btn_LevelStart"));
		// Tap returns whether a matching button was found and clicked; straight after it the
		// panel's tween is closing, and within about a second the panel is inactive and the
		// dialogue is shown.
		Assert.False(level.UC.Level_Start.transform.FindChild("Panel_Anim").GetComponent<EasyTween>().isOpen);
		Engine.Run(1.1f);
		Assert.False(level.UC.Level_Start.activeSelf);
		Assert.True(level.UC.Dialogues.activeSelf);
		Assert.False(level.Objects["Instruction"].activeSelf);
		Engine.Run(1.1f);
		Text story = level.Objects["Story"].GetComponent<Text>();
		// After a second of typing, the text is a non-empty prefix of the first story entry; 1.5 s
		// more completes it.
		Assert.NotEmpty(story.text);
		Assert.StartsWith(story.text, level.GM.Story[0]);
		Engine.Run(1.5f);
		Assert.Equal(level.GM.Story[0], story.text);
		// Return moves on to the second entry, which is fully typed within 2.5 s.
		Engine.Press(KeyCode.Return);
		Engine.Run(2.5f);
		Assert.Equal(level.GM.Story[1], story.text);
		Assert.False(started);
		Assert.True(level.Tap("Btn_Next"));
		Assert.True(started && level.UC.InGame.activeSelf && level.UC.Btn_Pause.activeSelf && level.TC.sticks[0].visible);
		Assert.False(level.UC.Dialogues.activeSelf);
	}

	[Fact]
	public void Reaching_the_level_enemies_completes_the_level_and_unlocks_the_next()
	{
		Level level = Host.Play();
		// With enemy checking on and a target of two, the first point must not end the game, even
		// three seconds later.
		level.GM.checkEnemiesDefeated = true;
		level.GM.levelEnemies = 2;
		level.GM.Score(1);
		Engine.Run(3f);
		Assert.False(GameManager.GameOver);
		// Host.Log captures console output during the block; the interstitial requests appear
		// there.
		string log = Host.Log(() =>
		{
			level.GM.Score(1);
			// GameOver is set as soon as the second point arrives, but the complete panel appears
			// only between 1.9 and 2.1 s later.
			Engine.Run(1.9f);
			Assert.True(GameManager.GameOver);
			Assert.False(level.UC.Level_Complete.activeSelf);
			Engine.Run(0.2f);
		});
		Assert.Equal("2 / 2", level.UC.Txt_Score.text);
		Assert.True(level.UC.Level_Complete.activeSelf);
		Assert.False(level.TC.sticks[0].visible || level.MiniMap.activeSelf);
		Assert.Contains("interstitial 4", log);
		// Completing Level_1 raises LevelsUnlocked from its default of 1 to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked", 1));
	}

	[Fact]
	public void The_last_level_shows_the_last_panel_and_a_replayed_level_unlocks_nothing()
	{
		Level level = Level.Load("Level_10");
		// Progress is already 3, and the test expects completing Level_10 to leave it at 3 and to
		// show the last panel, never the ordinary complete panel.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		level.GM.callLevelComplete(0.5f);
		// With an argument of 0.5, the last panel is expected between 2.4 and 2.6 s.
		Engine.Run(2.4f);
		Assert.False(level.UC.Level_Last_Panel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(level.UC.Level_Last_Panel.activeSelf);
		Assert.False(level.UC.Level_Complete.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void A_failed_level_shows_its_cause_then_the_fail_panel()
	{
		Level level = Host.Play();
		string log = Host.Log(() =>
		{
			// Failure is driven through static flags: the cause is set before Level_Failed, so
			// that Host.Failed, which steps once, finds it in the fail text.
			GameManager.LevelFailed_Cause = "Seen";
			GameManager.Level_Failed = true;
			Assert.Equal("Seen", Host.Failed(level));
			// The fail panel follows between 1.9 and 2.1 s, and interstitial 5 is requested.
			Engine.Run(1.9f);
			Assert.False(level.UC.Level_Fail.activeSelf);
			Engine.Run(0.2f);
		});
		Assert.True(level.UC.Level_Fail.activeSelf);
		Assert.Contains("interstitial 5", log);
		// A direct callLevelFail call replaces the shown cause at once, without a step.
		level.GM.callLevelFail("Too slow");
		Assert.Equal("Too slow", level.UC.Txt_Level_Failed.text);
	}

	[Fact]
	public void Pause_stops_time_and_hides_the_hud_until_resume()
	{
		Level level = Host.Play();
		// The pause button and the joystick are forced on, so the test can see pause hide them.
		level.UC.Btn_Pause.SetActive(true);
		level.TC.sticks[0].EnableGUI();
		string log = Host.Log(() =>
		{
			Assert.True(level.Tap("_Btn_Pause"));
			Engine.Run(1.5f);
		});
		// After pausing, timeScale is 0 and the HUD, minimap, stick and movement are all off.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("interstitial 3", log);
		Assert.True(level.UC.Level_Pause.activeSelf);
		Assert.False(level.UC.InGame.activeSelf || level.UC.Btn_Pause.activeSelf || level.MiniMap.activeSelf || level.TC.sticks[0].visible || GameManager.AllowMovement);
		Assert.False(level.UC.Level_Start.activeSelf);
		// Resume restores timeScale 1, the HUD, minimap, stick and movement at once; the pause
		// button returns only after about a second, and the pause panel is closed by then.
		Assert.True(level.Tap("Btn_Resume"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(level.UC.InGame.activeSelf && level.MiniMap.activeSelf && level.TC.sticks[0].visible && GameManager.AllowMovement);
		Engine.Run(1.1f);
		Assert.True(level.UC.Btn_Pause.activeSelf);
		Assert.False(level.UC.Level_Pause.activeSelf);
	}

	[Fact]
	public void Restart_reloads_this_scene_and_the_main_menu_loads_the_menu()
	{
		Level level = Level.Load("Level_3");
		level.UC.Level_Fail.SetActive(true);
		// timeScale is zeroed as it would be in a paused game, so the test can show that restart
		// brings it back to 1.
		Time.timeScale = 0f;
		Assert.True(level.Tap("Btn_Restart"));
		Engine.Step();
		Assert.Equal(1f, Time.timeScale);
		// Unity's overloaded equality treats the destroyed GameManager as null after the reload.
		Assert.True(level.GM == null);
		Assert.NotSame(level, Level.Current);
		Assert.Equal("Level_3", SceneManager.GetActiveScene().name);
		// Level.Current is the freshly loaded Level_3; its fail panel is opened so that
		// Btn_MainMenu can be tapped.
		Level.Current.UC.Level_Fail.SetActive(true);
		Assert.True(Level.Current.Tap("Btn_MainMenu"));
		Engine.Step();
		Assert.Equal("1-Menu", SceneManager.GetActiveScene().name);
		Assert.Equal("MainMenu", GameManager.MenuScreen);
	}

	[Fact]
	public void Next_types_the_next_story_fades_and_loads_the_level_select()
	{
		Level level = Host.Play();
		level.UC.Level_Complete.SetActive(true);
		Assert.True(level.Tap("Btn_Next"));
		// The load panel opens at once; the next-level story is a typed prefix at 0.3 s and
		// complete by 1 s, while Level_1 is still active.
		Assert.True(level.UC.Level_Load.activeSelf);
		Engine.Run(0.3f);
		Assert.NotEmpty(level.UC.Txt_NextLvl.text);
		Assert.StartsWith(level.UC.Txt_NextLvl.text, level.GM.Next_LevelStory);
		Engine.Run(0.7f);
		Assert.Equal(level.GM.Next_LevelStory, level.UC.Txt_NextLvl.text);
		Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
		// A second later, build index 0 is active, the menu screen is LevelSelect and no Level is
		// current.
		Engine.Run(1f);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("LevelSelect", GameManager.MenuScreen);
		Assert.Null(Level.Current);
	}

	[Fact]
	public void The_truck_swaps_with_the_player_camera_minimap_and_controls_and_back()
	{
		Level level = Host.Play();
		// The player is moved first so the test can check that the truck takes over this exact
		// position.
		level.Player.transform.position = new Vector3(3, 0, 5);
		SmoothFollow follow = level.Camera.GetComponent<SmoothFollow>();
		Assert.True(level.Tap("TopToCar"));
		// After a 1.1 s swap, the player and its controls are off, and the camera follow, minimap
		// target and radar helper all point at the truck.
		Engine.Run(1.1f);
		Assert.False(level.Player.activeSelf || level.UC.TopDownController.activeSelf || level.UC.Btn_EnterCar.activeSelf);
		Assert.True(level.Truck.activeSelf && level.UC.VehicleController.activeSelf && follow.enabled);
		Assert.Equal(0f, Vector3.Distance(new Vector3(3, 0, 5), level.Truck.transform.position), 3);
		Assert.Same(level.Truck.transform, follow.target);
		Assert.False(level.Camera.GetComponent<v3rdPersonCamera>().enabled);
		Assert.Same(level.Truck.transform, level.MiniMap.GetComponent<miniCameraScript>().MiniMapTarget);
		Assert.Same(level.Truck.transform.FindChild("HelpTransform"), level.MiniMap.GetComponent<Radar>().helpTransform);
		// The exit button is hidden while the truck moves at 4 units per second and shown once it
		// stops.
		level.Truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 4);
		Engine.Step();
		Assert.False(level.UC.Btn_ExitCar.activeSelf);
		level.Truck.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Engine.Step();
		Assert.True(level.UC.Btn_ExitCar.activeSelf);
		// Setting CurrentState back to Human, with a second allowed for the fade, reverses every
		// part of the swap.
		level.GM.CurrentState = GameManager.States.Human;
		Engine.Run(1.1f);
		Assert.True(level.Player.activeSelf && level.UC.TopDownController.activeSelf && level.UC.Btn_EnterCar.activeSelf);
		Assert.False(level.Truck.activeSelf || follow.enabled || level.UC.Btn_ExitCar.activeSelf);
		Assert.Same(level.Player.transform.FindChild("HelpTransform"), level.MiniMap.GetComponent<Radar>().helpTransform);
		// ChangeCharacter fades out and then in: alpha is above 0.8 at 0.9 s and zero by 2.1 s.
		level.UC.ChangeCharacter();
		Engine.Run(0.9f);
		Assert.True(level.UC.FadeImage.canvasRenderer.GetAlpha() > 0.8f);
		Engine.Run(1.2f);
		Assert.Equal(0f, level.UC.FadeImage.canvasRenderer.GetAlpha());
	}
}
