using Invector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
	[Fact]
	public void Attacks_wear_a_guard_down_he_gives_up_under_20_and_his_death_wins_the_level()
	{
		Level L = H.Play();
		v_AIController ai = L.Guard.GetComponent<v_AIController>();
		GameObject talk = H.Off("Talk"), buttons = new GameObject("Buttons");
		GetHealth health = L.Guard.AddComponent<GetHealth>();
		health.AI = ai;
		health.Dialogues = talk;
		health.Btns = buttons;
		Engine.Step();
		Assert.True(L.Tap("_Btn_Attack"));
		Assert.Equal(100f, ai.currentHealth);
		H.In(L.Guard, L.Objects["Range"]);
		for (int i = 0; i < 3; i++)
		{
			L.Tap("_Btn_Attack");
			Engine.Step();
		}
		Assert.Equal(10f, ai.currentHealth);
		Assert.True(talk.activeSelf && ai.maxDetectDistance == 0);
		Assert.False(buttons.activeSelf || ai.agressive);
		L.Tap("_Btn_Attack");
		Assert.Empty(L.Attack.EnemiesInRange);
		H.Out(L.Guard, L.Objects["Range"]);
		H.In(L.Guard, L.Objects["Range"]);
		L.Tap("_Btn_Attack");
		Engine.Step();
		Assert.Equal(1, L.GM.enemiesDefeated);
		Engine.Run(2.2f);
		Assert.True(L.UC.Level_Complete.activeSelf);
	}

	[Fact]
	public void A_shackled_guard_swaps_objects_by_OnEnemyDead_rules_fails_a_loose_level_and_goes_later()
	{
		Level L = H.Play();
		L.GM.levelEnemies = 2;
		GameObject all = H.Off("All"), mine = H.Off("Mine"), counted = H.Off("Counted"), kept = new GameObject("Kept");
		OnEnemyDead dead = L.Guard.GetComponent<OnEnemyDead>();
		dead.ObjectsToActivate = new[] { all, mine, counted };
		dead.enableAfter = new[] { OnEnemyDead.EnabelAfter.AllEnemyKilled, OnEnemyDead.EnabelAfter.ThisEnemyKilled, OnEnemyDead.EnabelAfter.NoOfEnemyKilled };
		dead.ObjectsToDeActivate = new[] { kept };
		dead.disableAfter = new[] { OnEnemyDead.DisableAfter.AllEnemyKilled };
		dead.NoOfEnemies = 1;
		dead.LooseCondition = true;
		dead.ToDestroy = true;
		dead.DestroyTime = 8;
		H.In(L.Guard, L.Objects["Range"]);
		L.UC.Btn_Shackle.SetActive(true);
		Assert.True(L.Tap("_Btn_Shackle"));
		Engine.Step();
		Assert.True(mine.activeSelf && counted.activeSelf && kept.activeSelf);
		Assert.False(all.activeSelf);
		Assert.Equal("You donot need to kill him", H.Failed(L));
		Engine.Run(7f);
		Assert.False(L.Guard.activeSelf);
		Assert.True(L.Guard.GetComponent<OnEnemyDead>() == null);
		Assert.False(L.Guard == null);
		Engine.Run(1f);
		Assert.True(L.Guard == null);
	}

	[Fact]
	public void The_pistol_shows_the_stun_button_which_recharges_for_5_seconds_and_switching_wraps()
	{
		Level L = H.Play();
		for (int i = 0; i < 3; i++) L.Attack.Increase_Weapon();
		Assert.True(L.Tap("_Btn_Switch"));
		Assert.Same(L.UC.Weapons[1], L.UC.Attack_Image.sprite);
		Assert.False(L.UC.Btn_Stun.activeSelf);
		L.Tap("_Btn_Switch");
		Assert.True(L.UC.Btn_Stun.activeSelf);
		Assert.False(L.UC.Btn_Attack.activeSelf);
		Assert.True(L.Tap("_Btn_StunAttack"));
		Assert.False(L.Tap("_Btn_StunAttack"));
		Assert.True(L.UC.Stun_Fill_Image.gameObject.activeSelf);
		Engine.Run(2.5f);
		Assert.InRange(L.UC.Stun_Fill_Image.fillAmount, 0.5f, 0.6f);
		Engine.Run(2.6f);
		Assert.True(L.UC.Btn_Stun.GetComponent<Button>().interactable);
		Assert.False(L.UC.Stun_Fill_Image.gameObject.activeSelf);
		L.Tap("_Btn_Switch");
		Assert.Same(L.UC.Weapons[0], L.UC.Attack_Image.sprite);
		Assert.True(L.UC.Btn_Attack.activeSelf);
	}

	[Fact]
	public void A_pickup_shows_the_pick_button_and_picking_adds_a_weapon_swaps_objects_and_wins()
	{
		Level L = H.Play();
		GameObject shown = H.Off("Shown");
		Pick_Trigger pick = H.Add<Pick_Trigger>("Knife", p =>
		{
			p.Increase_Weapon = p.Win_Pick = true;
			p.ObjectsToActivate = new[] { shown };
		});
		Assert.False(L.Tap("_Btn_Pick"));
		H.In(L.Player, pick.gameObject);
		Assert.True(L.Tap("_Btn_Pick"));
		Assert.True(shown.activeSelf && L.UC.Btn_Switch.activeSelf);
		Assert.False(pick.gameObject.activeSelf || L.UC.Btn_Pick.activeSelf);
		Assert.Equal("Knife", L.Attack.Switch_Weapon());
		Engine.Run(2.2f);
		Assert.True(L.UC.Level_Complete.activeSelf);
	}

	[Fact]
	public void The_hostage_is_carried_with_the_buttons_off_and_only_dropped_at_a_drop_destination()
	{
		Level L = H.Play();
		GameObject hostage = new GameObject("Hostage");
		hostage.transform.position = new Vector3(5, 0, 5);
		L.Attack.Hostage = hostage;
		TriggerSystem zone = H.Add<TriggerSystem>("DropZone", t =>
		{
			t.Tag = "Player";
			t.isDropDestination = true;
		});
		L.UC.Btn_Carry.SetActive(true);
		Assert.True(L.Tap("_Btn_Carry"));
		Assert.Same(L.Player.transform, hostage.transform.parent);
		Assert.False(L.UC.Btn_Run.GetComponent<Image>().raycastTarget || L.UC.Btn_Carry.activeSelf);
		Assert.False(L.Tap("_Btn_Attack"));
		L.Player.transform.position = new Vector3(8, 0, 1);
		Engine.Step();
		Assert.False(L.Tap("_Btn_DropHuman"));
		Assert.True(L.UC.Btn_Drop.activeSelf);
		H.In(L.Player, zone.gameObject);
		Engine.Step();
		Assert.True(L.Tap("_Btn_DropHuman"));
		Assert.Null(hostage.transform.parent);
		Assert.Equal(0f, Vector3.Distance(new Vector3(8, 0, 1), hostage.transform.position), 3);
		Assert.False(L.UC.Btn_Drop.activeSelf);
		H.Out(L.Player, zone.gameObject);
		Assert.False(L.Attack.dropDestination);
	}
}
