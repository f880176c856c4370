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
		Screen.SetResolution(0, 0, false);
		Level L = Level.Load("Level_1");
		Assert.Equal("Take the guard down", L.UC.Txt_Task.text);
		Assert.Equal("Chapter 1: The Cell", L.UC.Txt_Chapter.text);
		Assert.Equal(L.GM.Txt_LvlDescription, L.UC.Txt_LvlDescription.text);
		Assert.Equal("0 / 5", L.UC.Txt_Score.text);
		Engine.Run(0.5f);
		Assert.InRange(L.UC.FadeImage.canvasRenderer.GetAlpha(), 0.4f, 0.6f);
		Assert.True(Screen.width == 1024 && Screen.height == 576 && Screen.fullScreen);
		Engine.Run(0.4f);
		Assert.False(L.UC.Level_Start.activeSelf);
		Engine.Run(0.2f);
		Assert.True(L.UC.Level_Start.activeSelf);
		Assert.Equal(0f, L.UC.FadeImage.canvasRenderer.GetAlpha());
	}

	[Fact]
	public void The_start_button_closes_its_panel_then_the_story_types_and_starts_the_game()
	{
		Level L = Level.Load("Level_1");
		Engine.Run(1.1f);
		bool started = false;
		L.GM.GameStartEvent.AddListener(() => started = true);
		Assert.True(L.Tap("Btn_LevelStart"));
		Assert.False(L.UC.Level_Start.transform.FindChild("Panel_Anim").GetComponent<EasyTween>().isOpen);
		Engine.Run(1.1f);
		Assert.False(L.UC.Level_Start.activeSelf);
		Assert.True(L.UC.Dialogues.activeSelf);
		Assert.False(L.Objects["Instruction"].activeSelf);
		Engine.Run(1.1f);
		Text story = L.Objects["Story"].GetComponent<Text>();
		Assert.NotEmpty(story.text);
		Assert.StartsWith(story.text, L.GM.Story[0]);
		Engine.Run(1.5f);
		Assert.Equal(L.GM.Story[0], story.text);
		Engine.Press(KeyCode.Return);
		Engine.Run(2.5f);
		Assert.Equal(L.GM.Story[1], story.text);
		Assert.False(started);
		Assert.True(L.Tap("Btn_Next"));
		Assert.True(started && L.UC.InGame.activeSelf && L.UC.Btn_Pause.activeSelf && L.TC.sticks[0].visible);
		Assert.False(L.UC.Dialogues.activeSelf);
	}

	[Fact]
	public void Reaching_the_level_enemies_completes_the_level_and_unlocks_the_next()
	{
		Level L = H.Play();
		L.GM.checkEnemiesDefeated = true;
		L.GM.levelEnemies = 2;
		L.GM.Score(1);
		Engine.Run(3f);
		Assert.False(GameManager.GameOver);
		string log = H.Log(() =>
		{
			L.GM.Score(1);
			Engine.Run(1.9f);
			Assert.True(GameManager.GameOver);
			Assert.False(L.UC.Level_Complete.activeSelf);
			Engine.Run(0.2f);
		});
		Assert.Equal("2 / 2", L.UC.Txt_Score.text);
		Assert.True(L.UC.Level_Complete.activeSelf);
		Assert.False(L.TC.sticks[0].visible || L.MiniMap.activeSelf);
		Assert.Contains("interstitial 4", log);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked", 1));
	}

	[Fact]
	public void The_last_level_shows_the_last_panel_and_a_replayed_level_unlocks_nothing()
	{
		Level L = Level.Load("Level_10");
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		L.GM.callLevelComplete(0.5f);
		Engine.Run(2.4f);
		Assert.False(L.UC.Level_Last_Panel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(L.UC.Level_Last_Panel.activeSelf);
		Assert.False(L.UC.Level_Complete.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void A_failed_level_shows_its_cause_then_the_fail_panel()
	{
		Level L = H.Play();
		string log = H.Log(() =>
		{
			GameManager.LevelFailed_Cause = "Seen";
			GameManager.Level_Failed = true;
			Assert.Equal("Seen", H.Failed(L));
			Engine.Run(1.9f);
			Assert.False(L.UC.Level_Fail.activeSelf);
			Engine.Run(0.2f);
		});
		Assert.True(L.UC.Level_Fail.activeSelf);
		Assert.Contains("interstitial 5", log);
		L.GM.callLevelFail("Too slow");
		Assert.Equal("Too slow", L.UC.Txt_Level_Failed.text);
	}

	[Fact]
	public void Pause_stops_time_and_hides_the_hud_until_resume()
	{
		Level L = H.Play();
		L.UC.Btn_Pause.SetActive(true);
		L.TC.sticks[0].EnableGUI();
		string log = H.Log(() =>
		{
			Assert.True(L.Tap("_Btn_Pause"));
			Engine.Run(1.5f);
		});
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("interstitial 3", log);
		Assert.True(L.UC.Level_Pause.activeSelf);
		Assert.False(L.UC.InGame.activeSelf || L.UC.Btn_Pause.activeSelf || L.MiniMap.activeSelf || L.TC.sticks[0].visible || GameManager.AllowMovement);
		Assert.False(L.UC.Level_Start.activeSelf);
		Assert.True(L.Tap("Btn_Resume"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(L.UC.InGame.activeSelf && L.MiniMap.activeSelf && L.TC.sticks[0].visible && GameManager.AllowMovement);
		Engine.Run(1.1f);
		Assert.True(L.UC.Btn_Pause.activeSelf);
		Assert.False(L.UC.Level_Pause.activeSelf);
	}

	[Fact]
	public void Restart_reloads_this_scene_and_the_main_menu_loads_the_menu()
	{
		Level L = Level.Load("Level_3");
		L.UC.Level_Fail.SetActive(true);
		Time.timeScale = 0f;
		Assert.True(L.Tap("Btn_Restart"));
		Engine.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(L.GM == null);
		Assert.NotSame(L, Level.Current);
		Assert.Equal("Level_3", SceneManager.GetActiveScene().name);
		Level.Current.UC.Level_Fail.SetActive(true);
		Assert.True(Level.Current.Tap("Btn_MainMenu"));
		Engine.Step();
		Assert.Equal("1-Menu", SceneManager.GetActiveScene().name);
		Assert.Equal("MainMenu", GameManager.MenuScreen);
	}

	[Fact]
	public void Next_types_the_next_story_fades_and_loads_the_level_select()
	{
		Level L = H.Play();
		L.UC.Level_Complete.SetActive(true);
		Assert.True(L.Tap("Btn_Next"));
		Assert.True(L.UC.Level_Load.activeSelf);
		Engine.Run(0.3f);
		Assert.NotEmpty(L.UC.Txt_NextLvl.text);
		Assert.StartsWith(L.UC.Txt_NextLvl.text, L.GM.Next_LevelStory);
		Engine.Run(0.7f);
		Assert.Equal(L.GM.Next_LevelStory, L.UC.Txt_NextLvl.text);
		Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
		Engine.Run(1f);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("LevelSelect", GameManager.MenuScreen);
		Assert.Null(Level.Current);
	}

	[Fact]
	public void The_truck_swaps_with_the_player_camera_minimap_and_controls_and_back()
	{
		Level L = H.Play();
		L.Player.transform.position = new Vector3(3, 0, 5);
		SmoothFollow follow = L.Camera.GetComponent<SmoothFollow>();
		Assert.True(L.Tap("TopToCar"));
		Engine.Run(1.1f);
		Assert.False(L.Player.activeSelf || L.UC.TopDownController.activeSelf || L.UC.Btn_EnterCar.activeSelf);
		Assert.True(L.Truck.activeSelf && L.UC.VehicleController.activeSelf && follow.enabled);
		Assert.Equal(0f, Vector3.Distance(new Vector3(3, 0, 5), L.Truck.transform.position), 3);
		Assert.Same(L.Truck.transform, follow.target);
		Assert.False(L.Camera.GetComponent<v3rdPersonCamera>().enabled);
		Assert.Same(L.Truck.transform, L.MiniMap.GetComponent<miniCameraScript>().MiniMapTarget);
		Assert.Same(L.Truck.transform.FindChild("HelpTransform"), L.MiniMap.GetComponent<Radar>().helpTransform);
		L.Truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 4);
		Engine.Step();
		Assert.False(L.UC.Btn_ExitCar.activeSelf);
		L.Truck.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Engine.Step();
		Assert.True(L.UC.Btn_ExitCar.activeSelf);
		L.GM.CurrentState = GameManager.States.Human;
		Engine.Run(1.1f);
		Assert.True(L.Player.activeSelf && L.UC.TopDownController.activeSelf && L.UC.Btn_EnterCar.activeSelf);
		Assert.False(L.Truck.activeSelf || follow.enabled || L.UC.Btn_ExitCar.activeSelf);
		Assert.Same(L.Player.transform.FindChild("HelpTransform"), L.MiniMap.GetComponent<Radar>().helpTransform);
		L.UC.ChangeCharacter();
		Engine.Run(0.9f);
		Assert.True(L.UC.FadeImage.canvasRenderer.GetAlpha() > 0.8f);
		Engine.Run(1.2f);
		Assert.Equal(0f, L.UC.FadeImage.canvasRenderer.GetAlpha());
	}
}
