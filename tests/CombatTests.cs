using Invector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
	[Fact]
	public void Attacks_wear_a_guard_down_he_gives_up_under_20_and_his_death_wins_the_level()
	{
		Level level = Host.Play();
		v_AIController ai = level.Guard.GetComponent<v_AIController>();
		GameObject talk = Host.Off("Talk"), buttons = new GameObject("Buttons");
		GetHealth health = level.Guard.AddComponent<GetHealth>();
		health.AI = ai;
		health.Dialogues = talk;
		health.Btns = buttons;
		Engine.Step();
		Assert.True(level.Tap("_Btn_Attack"));
		// The tap is answered, but health stays at 100 because the guard has not yet been moved
		// into Range.
		Assert.Equal(100f, ai.currentHealth);
		Host.In(level.Guard, level.Objects["Range"]);
		for (int i = 0; i < 3; i++)
		{
			level.Tap("_Btn_Attack");
			Engine.Step();
		}
		// Three taps take health from 100 to 10, so each hit costs 30 here.
		Assert.Equal(10f, ai.currentHealth);
		Assert.True(talk.activeSelf && ai.maxDetectDistance == 0);
		Assert.False(buttons.activeSelf || ai.agressive);
		level.Tap("_Btn_Attack");
		// After the surrender a tap leaves nobody in range, so the guard must leave Range and
		// enter it again before the final hit lands.
		Assert.Empty(level.Attack.EnemiesInRange);
		Host.Out(level.Guard, level.Objects["Range"]);
		Host.In(level.Guard, level.Objects["Range"]);
		level.Tap("_Btn_Attack");
		Engine.Step();
		Assert.Equal(1, level.GM.enemiesDefeated);
		// At the default 0.02 s frame length this is Math.Round(2.2 / 0.02) = 110 frames.
		Engine.Run(2.2f);
		Assert.True(level.UC.Level_Complete.activeSelf);
	}

	[Fact]
	public void A_shackled_guard_swaps_objects_by_OnEnemyDead_rules_fails_a_loose_level_and_goes_later()
	{
		Level level = Host.Play();
		level.GM.levelEnemies = 2;
		GameObject all = Host.Off("All"), mine = Host.Off("Mine"), counted = Host.Off("Counted"), kept = new GameObject("Kept");
		OnEnemyDead dead = level.Guard.GetComponent<OnEnemyDead>();
		dead.ObjectsToActivate = new[] { all, mine, counted };
		dead.enableAfter = new[] { OnEnemyDead.EnabelAfter.AllEnemyKilled, OnEnemyDead.EnabelAfter.ThisEnemyKilled, OnEnemyDead.EnabelAfter.NoOfEnemyKilled };
		dead.ObjectsToDeActivate = new[] { kept };
		dead.disableAfter = new[] { OnEnemyDead.DisableAfter.AllEnemyKilled };
		dead.NoOfEnemies = 1;
		dead.LooseCondition = true;
		dead.ToDestroy = true;
		dead.DestroyTime = 8;
		Host.In(level.Guard, level.Objects["Range"]);
		level.UC.Btn_Shackle.SetActive(true);
		Assert.True(level.Tap("_Btn_Shackle"));
		Engine.Step();
		Assert.True(mine.activeSelf && counted.activeSelf && kept.activeSelf);
		Assert.False(all.activeSelf);
		Assert.Equal("You donot need to kill him", Host.Failed(level));
		// With DestroyTime 8, the guard's destruction falls due 8 s on. After 7 s he is only
		// inactive, and his removed OnEnemyDead already compares equal to null.
		Engine.Run(7f);
		Assert.False(level.Guard.activeSelf);
		Assert.True(level.Guard.GetComponent<OnEnemyDead>() == null);
		Assert.False(level.Guard == null);
		// The last second makes the destroy due, and a destroyed object compares equal to null
		// through Object's == operator.
		Engine.Run(1f);
		Assert.True(level.Guard == null);
	}

	[Fact]
	public void The_pistol_shows_the_stun_button_which_recharges_for_5_seconds_and_switching_wraps()
	{
		Level level = Host.Play();
		for (int i = 0; i < 3; i++) level.Attack.Increase_Weapon();
		Assert.True(level.Tap("_Btn_Switch"));
		Assert.Same(level.UC.Weapons[1], level.UC.Attack_Image.sprite);
		Assert.False(level.UC.Btn_Stun.activeSelf);
		level.Tap("_Btn_Switch");
		Assert.True(level.UC.Btn_Stun.activeSelf);
		Assert.False(level.UC.Btn_Attack.activeSelf);
		Assert.True(level.Tap("_Btn_StunAttack"));
		// A second tap fails while the button recharges; it is interactable again only once the 5
		// s pass.
		Assert.False(level.Tap("_Btn_StunAttack"));
		Assert.True(level.UC.Stun_Fill_Image.gameObject.activeSelf);
		Engine.Run(2.5f);
		// 2.5 s of the 5 s recharge puts the fill at about one half.
		Assert.InRange(level.UC.Stun_Fill_Image.fillAmount, 0.5f, 0.6f);
		// 2.5 + 2.6 = 5.1 s, just past the recharge.
		Engine.Run(2.6f);
		Assert.True(level.UC.Btn_Stun.GetComponent<Button>().interactable);
		Assert.False(level.UC.Stun_Fill_Image.gameObject.activeSelf);
		level.Tap("_Btn_Switch");
		Assert.Same(level.UC.Weapons[0], level.UC.Attack_Image.sprite);
		Assert.True(level.UC.Btn_Attack.activeSelf);
	}

	[Fact]
	public void A_pickup_shows_the_pick_button_and_picking_adds_a_weapon_swaps_objects_and_wins()
	{
		Level level = Host.Play();
		GameObject shown = Host.Off("Shown");
		Pick_Trigger pick = Host.Add<Pick_Trigger>("Knife", p =>
		{
			p.Increase_Weapon = p.Win_Pick = true;
			p.ObjectsToActivate = new[] { shown };
		});
		// Button.Click returns false here because the pick button is not active before the player
		// enters the pickup's trigger.
		Assert.False(level.Tap("_Btn_Pick"));
		Host.In(level.Player, pick.gameObject);
		Assert.True(level.Tap("_Btn_Pick"));
		Assert.True(shown.activeSelf && level.UC.Btn_Switch.activeSelf);
		Assert.False(pick.gameObject.activeSelf || level.UC.Btn_Pick.activeSelf);
		Assert.Equal("Knife", level.Attack.Switch_Weapon());
		Engine.Run(2.2f);
		Assert.True(level.UC.Level_Complete.activeSelf);
	}

	[Fact]
	public void The_hostage_is_carried_with_the_buttons_off_and_only_dropped_at_a_drop_destination()
	{
		Level level = Host.Play();
		GameObject hostage = new GameObject("Hostage");
		hostage.transform.position = new Vector3(5, 0, 5);
		level.Attack.Hostage = hostage;
		TriggerSystem zone = Host.Add<TriggerSystem>("DropZone", t =>
		{
			t.Tag = "Player";
			t.isDropDestination = true;
		});
		level.UC.Btn_Carry.SetActive(true);
		Assert.True(level.Tap("_Btn_Carry"));
		Assert.Same(level.Player.transform, hostage.transform.parent);
		Assert.False(level.UC.Btn_Run.GetComponent<Image>().raycastTarget || level.UC.Btn_Carry.activeSelf);
		Assert.False(level.Tap("_Btn_Attack"));
		level.Player.transform.position = new Vector3(8, 0, 1);
		Engine.Step();
		// Away from a drop destination the drop tap is refused, even though the Drop button itself
		// shows.
		Assert.False(level.Tap("_Btn_DropHuman"));
		Assert.True(level.UC.Btn_Drop.activeSelf);
		Host.In(level.Player, zone.gameObject);
		Engine.Step();
		Assert.True(level.Tap("_Btn_DropHuman"));
		Assert.Null(hostage.transform.parent);
		// Compared to 3 decimal places: the hostage is left where the player stood.
		Assert.Equal(0f, Vector3.Distance(new Vector3(8, 0, 1), hostage.transform.position), 3);
		Assert.False(level.UC.Btn_Drop.activeSelf);
		Host.Out(level.Player, zone.gameObject);
		Assert.False(level.Attack.dropDestination);
	}
}
