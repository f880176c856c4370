using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromptTests
{
	[Fact]
	public void Only_a_crouching_player_gets_the_stealth_prompt_and_the_takedown_wins()
	{
		Level L = H.Play();
		GameObject zone = L.Objects["StealthZone"];
		H.In(L.Player, zone);
		Assert.False(L.UC.Btn_Stealth.activeSelf || L.UC.Txt_Sneak.activeSelf);
		H.Out(L.Player, zone);
		Assert.True(L.Tap("Crouch_Toggle"));
		Assert.True(GameManager.IsCrouch);
		Assert.Same(L.UC.Stand, L.UC.Btn_Crouch.GetComponent<Image>().sprite);
		H.In(L.Player, zone);
		Assert.True(L.UC.Btn_Stealth.activeSelf && L.UC.Txt_Sneak.activeSelf);
		H.In(L.Guard, L.Objects["Range"]);
		Assert.True(L.Tap("_Btn_Stealth"));
		Engine.Step();
		Assert.Equal(1, L.GM.enemiesDefeated);
		H.Out(L.Player, zone);
		Assert.False(L.UC.Btn_Stealth.activeSelf || L.UC.Txt_Sneak.activeSelf);
		Engine.Run(2.2f);
		Assert.True(L.UC.Level_Complete.activeSelf);
		L.UC.Level_Fail.SetActive(true);
		Assert.True(L.Tap("Btn_Restart"));
		Engine.Step();
		Level.Current.UC.Crouch_Toggle();
		Assert.True(GameManager.IsCrouch);
		H.In(Level.Current.Player, Level.Current.Objects["StealthZone"]);
		Level.Current.UC.Crouch_Toggle();
		H.Out(Level.Current.Player, Level.Current.Objects["StealthZone"]);
		Assert.False(Level.Current.UC.Btn_Stealth.activeSelf || Level.Current.UC.Txt_Sneak.activeSelf);
	}

	[Fact]
	public void In_Level_2_the_shackle_zone_holds_the_player_on_its_button_until_RemoveFoucus()
	{
		Level L = H.Play("Level_2");
		Shackle_Trigger zone = H.Add<Shackle_Trigger>("ShackleZone", t => t.isFirstLevel = true);
		H.In(L.Player, zone.gameObject);
		Assert.True(L.UC.FocusPanel.activeSelf && L.UC.Btn_Shackle.activeInHierarchy && L.UC.Txt_Shackle.activeSelf);
		Assert.Same(L.UC.FocusPanel.transform, L.UC.Btn_Shackle.transform.parent);
		Assert.False(GameManager.AllowMovement);
		Assert.True(L.Tap("_Btn_Shackle"));
		Assert.False(L.UC.FocusPanel.activeSelf);
		Assert.Same(L.UC.TopDownController.transform, L.UC.Btn_Shackle.transform.parent);
		Assert.True(GameManager.AllowMovement && L.UC.Btn_Shackle.activeInHierarchy);
		H.Out(L.Player, zone.gameObject);
		Assert.False(L.UC.Btn_Shackle.activeSelf || L.UC.Txt_Shackle.activeSelf);
	}

	[Fact]
	public void The_run_toggles_flip_running_and_show_the_other_mode()
	{
		Level L = H.Play();
		Assert.True(L.Tap("Run_Toggle"));
		Assert.True(GameManager.Run_);
		Assert.Same(L.UC.Walk, L.UC.Btn_Run.GetComponent<Image>().sprite);
		RunToggle toggle = H.Add<RunToggle>("RunToggle", t =>
		{
			t.Run = L.UC.Run;
			t.Walk = L.UC.Walk;
			t.gameObject.AddComponent<Image>();
		});
		Engine.Step();
		toggle.Run_Toggle();
		Assert.False(GameManager.Run_);
		Assert.Same(L.UC.Run, toggle.GetComponent<Image>().sprite);
	}
}
