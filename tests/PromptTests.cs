/*
 * Checks on-screen prompts raised by zones: the stealth takedown prompt, which needs a crouching
 * player; the Level_2 shackle zone, which moves its button onto a focus panel and freezes movement
 * until tapped; and the run toggle sprites. Zone entry and exit are simulated with Host.In and
 * Host.Out, which give each object a box collider if it has none.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromptTests
{
	[Fact]
	public void Only_a_crouching_player_gets_the_stealth_prompt_and_the_takedown_wins()
	{
		Level level = Host.Play();
		GameObject zone = level.Objects["StealthZone"];
		Host.In(level.Player, zone);
		// Entering while standing shows nothing; the player then leaves, so the next entry is
		// judged on the crouching state.
		Assert.False(level.UC.Btn_Stealth.activeSelf || level.UC.Txt_Sneak.activeSelf);
		Host.Out(level.Player, zone);
		Assert.True(level.Tap("Crouch_Toggle"));
		Assert.True(GameManager.IsCrouch);
		// While crouched, the button shows the Stand sprite, the mode it would switch to.
		Assert.Same(level.UC.Stand, level.UC.Btn_Crouch.GetComponent<Image>().sprite);
		Host.In(level.Player, zone);
		Assert.True(level.UC.Btn_Stealth.activeSelf && level.UC.Txt_Sneak.activeSelf);
		// The guard must be inside Range for the takedown to count as a defeat.
		Host.In(level.Guard, level.Objects["Range"]);
		Assert.True(level.Tap("_Btn_Stealth"));
		Engine.Step();
		Assert.Equal(1, level.GM.enemiesDefeated);
		Host.Out(level.Player, zone);
		Assert.False(level.UC.Btn_Stealth.activeSelf || level.UC.Txt_Sneak.activeSelf);
		// The complete panel is expected within 2.2 s of the takedown.
		Engine.Run(2.2f);
		Assert.True(level.UC.Level_Complete.activeSelf);
		level.UC.Level_Fail.SetActive(true);
		Assert.True(level.Tap("Btn_Restart"));
		Engine.Step();
		// One toggle after the restart gives true, so the restart left the static flag at
		// standing; standing up again inside the zone hides the prompt.
		Level.Current.UC.Crouch_Toggle();
		Assert.True(GameManager.IsCrouch);
		Host.In(Level.Current.Player, Level.Current.Objects["StealthZone"]);
		Level.Current.UC.Crouch_Toggle();
		Host.Out(Level.Current.Player, Level.Current.Objects["StealthZone"]);
		Assert.False(Level.Current.UC.Btn_Stealth.activeSelf || Level.Current.UC.Txt_Sneak.activeSelf);
	}

	[Fact]
	public void In_Level_2_the_shackle_zone_holds_the_player_on_its_button_until_RemoveFoucus()
	{
		Level level = Host.Play("Level_2");
		// isFirstLevel is set while the object is inactive, so the zone already has it when it
		// becomes active.
		Shackle_Trigger zone = Host.Add<Shackle_Trigger>("ShackleZone", t => t.isFirstLevel = true);
		Host.In(level.Player, zone.gameObject);
		Assert.True(level.UC.FocusPanel.activeSelf && level.UC.Btn_Shackle.activeInHierarchy && level.UC.Txt_Shackle.activeSelf);
		Assert.Same(level.UC.FocusPanel.transform, level.UC.Btn_Shackle.transform.parent);
		Assert.False(GameManager.AllowMovement);
		// The tap moves the button back under the TopDownController, keeps it visible, closes the
		// panel and restores movement.
		Assert.True(level.Tap("_Btn_Shackle"));
		Assert.False(level.UC.FocusPanel.activeSelf);
		Assert.Same(level.UC.TopDownController.transform, level.UC.Btn_Shackle.transform.parent);
		Assert.True(GameManager.AllowMovement && level.UC.Btn_Shackle.activeInHierarchy);
		Host.Out(level.Player, zone.gameObject);
		Assert.False(level.UC.Btn_Shackle.activeSelf || level.UC.Txt_Shackle.activeSelf);
	}

	[Fact]
	public void The_run_toggles_flip_running_and_show_the_other_mode()
	{
		Level level = Host.Play();
		Assert.True(level.Tap("Run_Toggle"));
		Assert.True(GameManager.Run_);
		// Running shows the Walk sprite.
		Assert.Same(level.UC.Walk, level.UC.Btn_Run.GetComponent<Image>().sprite);
		// A second RunToggle gets the same sprites and its own Image; toggling it turns running
		// off and shows Run, so both toggles share the static Run_ flag.
		RunToggle toggle = Host.Add<RunToggle>("RunToggle", t =>
		{
			t.Run = level.UC.Run;
			t.Walk = level.UC.Walk;
			t.gameObject.AddComponent<Image>();
		});
		Engine.Step();
		toggle.Run_Toggle();
		Assert.False(GameManager.Run_);
		Assert.Same(level.UC.Run, toggle.GetComponent<Image>().sprite);
	}
}
