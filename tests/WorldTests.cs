/*
 * Covers AI and vehicle scripts: a guard's rear vision that only notices a standing player, the
 * bully, police, warden and companion rules, enemy and companion shooting with hit filtering, the
 * chase distance bar, the fuel and damage bars, the countdown timer with the wanted and health
 * bars, and the low-health checker. Each test attaches its scripts to the loaded level's player,
 * guard and HUD, steps the clock, and reads GameManager's static failure state through
 * Host.Failed.
 */
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
	[Fact]
	public void A_standing_player_behind_the_alarm_guard_starts_the_chase_and_fails_the_level()
	{
		Level level = Host.Play();
		v_AIController ai = level.Guard.GetComponent<v_AIController>();
		// The rear zone is parented to the guard; with LooseDetection set, the guard's
		// maxDetectDistance is 0 after one step.
		Backward_Vision back = Host.Add<Backward_Vision>("Back", b => b.LooseDetection = true, level.Guard);
		Engine.Step();
		Assert.Equal(0f, ai.maxDetectDistance);
		// Crouching inside the rear zone leaves the guard idle; standing switches it to chase on
		// the next step and fails the level with the alarm cause.
		GameManager.IsCrouch = true;
		Host.In(level.Player, back.gameObject);
		Engine.Step();
		Assert.Equal(v_AIMotor.AIStates.Idle, ai.currentState);
		GameManager.IsCrouch = false;
		Engine.Step();
		Assert.Equal(v_AIMotor.AIStates.Chase, ai.currentState);
		Assert.Equal("You been detected by the guard with the alarm.", Host.Failed(level));
	}

	[Fact]
	public void Bully_police_warden_and_companions_catch_or_stay_by_their_rules()
	{
		Level level = Host.Play();
		GameObject skip = new GameObject("Skip"), fade = Host.Off("FadeObj");
		Host.Add<Bulley_Vision>("Bully", b => { b.Skip_Btn = skip; b.FadeObj = fade; });
		// Only Bully2 is entered; 3.1 s later the fade is on, the skip button is hidden, and the
		// level has failed for stealing.
		Bulley_Vision seen = Host.Add<Bulley_Vision>("Bully2", b => { b.Skip_Btn = skip; b.FadeObj = fade; });
		Host.Add<Police_Vision>("Police");
		Host.In(level.Player, seen.gameObject);
		Engine.Run(3.1f);
		Assert.True(fade.activeSelf);
		Assert.False(skip.activeSelf);
		Assert.Equal("You have been caught stealing dumbbells", Host.Failed(level));
		// GameOver is cleared by hand so that later failures can be seen in the same level; seven
		// more seconds give the missed-opportunity failure.
		GameManager.GameOver = false;
		Engine.Run(7f);
		Assert.Equal("You have missed your opportunity.", Host.Failed(level));
		Trigger_Warden warden = Host.Add<Trigger_Warden>("Warden");
		GameManager.GameOver = false;
		Engine.Run(3f);
		Host.In(level.Player, warden.gameObject);
		Assert.StartsWith("Max was too noisy", Host.Failed(level));
		// Splitting on the marker gives two parts, so interstitial 5 is logged exactly once in
		// those 2.1 s.
		Assert.Equal(2, Host.Log(() => Engine.Run(2.1f)).Split("interstitial 5").Length);
		v_AICompanion big = Host.Add<v_AICompanion>("Big"), small = Host.Add<v_AICompanion>("Small");
		// Remove_Chase sets both companions to Stay as soon as it is enabled.
		Host.Add<Remove_Chase>("Remove_Chase", r => { r.AI_Com_Big = big; r.AI_Com_Small = small; });
		Assert.True(big.companionState == v_AICompanion.CompanionState.Stay && small.companionState == v_AICompanion.CompanionState.Stay);
	}

	[Fact]
	public void Shots_turn_to_their_target_and_only_a_hit_of_the_right_tag_sounds_and_places_a_bullet()
	{
		Level level = Host.Play();
		level.Objects["Range"].GetComponent<Collider>().enabled = false;
		level.Player.transform.position = new Vector3(5, 0, 4);
		GameObject gun = new GameObject("Gun"), bullet = new GameObject("Bullet"), origin = new GameObject("Origin");
		GameObject muzzle = Host.Off("Muzzle_Flash");
		muzzle.transform.parent = gun.transform;
		origin.transform.parent = level.Guard.transform;
		origin.transform.localPosition = Vector3.zero;
		Enemy_Fire fire = level.Guard.AddComponent<Enemy_Fire>();
		fire.Gun = gun;
		fire.Origin = origin.transform;
		fire.BulletObj = bullet;
		AudioSource sound = level.Guard.AddComponent<AudioSource>();
		Engine.Step();
		// A shot shows the muzzle flash, plays the guard's sound and places a bullet clone at x
		// 4.5, half a unit short of the player at x 5.
		fire.Shoot();
		Assert.True(muzzle.activeSelf && sound.isPlaying);
		Assert.Equal(0f, Vector3.Distance(new Vector3(4.5f, 0, 4), GameObject.Find("Bullet(Clone)").transform.position), 3);
		GameObject friend = new GameObject("Friend");
		friend.tag = "CompanionAI";
		friend.transform.position = new Vector3(-5, 0, 4);
		Host.Box(friend);
		fire.Companion = friend;
		// Each clone is renamed so that Find picks up the newest one; shots repeat, up to 40
		// times, until one lands on the companion's side at x -4.5, half a unit short of the
		// friend at x -5.
		for (int i = 0; i < 40 && GameObject.Find("Bullet(Clone)").transform.position.x > 0; i++)
		{
			GameObject.Find("Bullet(Clone)").name = "Spent";
			fire.Shoot();
		}
		Assert.Equal(-4.5f, GameObject.Find("Bullet(Clone)").transform.position.x, 3);

		GameObject enemy = new GameObject("Target"), wall = new GameObject("Wall");
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(20, 0, 5);
		enemy.AddComponent<BoxCollider>();
		wall.transform.position = new Vector3(20, 0, 3);
		Host.Box(wall).enabled = false;
		// The companion at (20,0,0) fires at the enemy at z 5, using the enemy itself as the
		// template: with the wall at z 3 disabled a clone appears, and with the wall enabled no
		// clone is made.
		Companion_Fire ally = Host.Add<Companion_Fire>("Companion", c =>
		{
			c.Gun = gun;
			c.Origin = c.transform;
			c.BulletObj = enemy;
			c.transform.position = new Vector3(20, 0, 0);
		});
		Engine.Step();
		ally.Shoot();
		Assert.NotNull(GameObject.Find("Target(Clone)"));
		Host.Box(wall).enabled = true;
		GameObject.Find("Target(Clone)").name = "First";
		ally.Shoot();
		Assert.Null(GameObject.Find("Target(Clone)"));
	}

	[Fact]
	public void The_distance_bar_follows_the_target_and_losing_it_for_5_seconds_fails_the_level()
	{
		Level level = Host.Play();
		GameObject car = new GameObject("AI_Car"), lost = Host.Off("Lost"), near = Host.Off("Near");
		car.transform.position = new Vector3(0, 0, 50);
		Host.Add<Car_Distance_Calculator>("Distance", c =>
		{
			c.AI_Car = car;
			c.Player = level.Player;
			c.Distance_Bar = level.UC.DistanceCalculator;
			c.Minimun_Distance = 100;
			c.LoosingTarget = lost;
			c.TargetWillDetectYou = near;
		});
		Engine.Step();
		// With the car at 50 and a Minimun_Distance of 100, the bar reads 0.5.
		Assert.Equal(0.5f, level.UC.DistanceCalculator.fillAmount, 3);
		car.transform.position = new Vector3(0, 0, 95);
		// At 95 the warning shows within 4 s; moving back to 50 hides it without failing, and
		// staying at 95 for 5.1 s fails the level.
		Engine.Run(4f);
		Assert.True(lost.activeSelf);
		car.transform.position = new Vector3(0, 0, 50);
		Engine.Run(2f);
		Assert.False(lost.activeSelf || GameManager.GameOver);
		car.transform.position = new Vector3(0, 0, 95);
		Engine.Run(5.1f);
		Assert.Equal("He got away.", Host.Failed(level));
	}

	[Fact]
	public void Fuel_runs_down_to_a_failure_and_a_full_damage_bar_wrecks_the_car()
	{
		Level level = Host.Play();
		Image bar = level.UC.Health_Fill_Image;
		// Total_Fuel 2 is half used at 6.1 s and runs out between 11.9 and 12.1 s, which gives the
		// low-fuel failure.
		Host.Add<Fuel_Bar>("Fuel", f => { f.Fuel_Bar_Image = bar; f.Total_Fuel = 2; });
		Engine.Run(6.1f);
		Assert.Equal(0.5f, bar.fillAmount, 2);
		Engine.Run(5.8f);
		Assert.False(GameManager.GameOver);
		Engine.Run(0.2f);
		Assert.Equal("You are too low on fuel", Host.Failed(level));
		level = Host.Play();
		GameObject hud = new GameObject("CarHud");
		Damage_Bar damage = Host.Add<Damage_Bar>("Damage", d => d.Object_ToDeactivate = new[] { hud });
		// DamageFull hides the listed objects and fails the level with the wrecked text.
		damage.gameObject.SendMessage("DamageFull");
		Assert.False(hud.activeSelf);
		Assert.Equal("Your car is wrecked", Host.Failed(level));
	}

	[Fact]
	public void The_timer_counts_down_to_its_event_and_the_hud_bars_follow_kills_and_health()
	{
		Level level = Host.Play();
		int ended = 0;
		Host.Add<Timer>("Timer", t =>
		{
			// 125 s is shown as minutes and seconds, 02 : 05, and a second later as 02 : 04.
			t.TimeRemaining = 125;
			t.timerEndEvent.AddListener(() => ended++);
		});
		Engine.Step();
		Assert.True(level.UC.timer.activeSelf);
		Assert.Equal("02 : 05", level.UC.timerText.text);
		Engine.Run(1f);
		Assert.Equal("02 : 04", level.UC.timerText.text);
		Wanted_Level wanted = Host.Add<Wanted_Level>("Wanted", w => w.Wanted_Bar = level.UC.Companion_Fill_Image);
		Engine.Step();
		level.GM.enemiesDefeated++;
		// One kill fills the wanted bar to 0.2 within 4.1 s; pressing U raises it to 0.4 after
		// another 4.1 s.
		Engine.Run(4.1f);
		Assert.Equal(0.2f, wanted.Wanted_Bar.fillAmount, 2);
		Engine.Press(KeyCode.U);
		Engine.Run(4.1f);
		Assert.Equal(0.4f, wanted.Wanted_Bar.fillAmount, 2);
		// The bar shows current over maximum, so 30 / 120 = 0.25; for the companion, 60 over 40
		// reads as full.
		GameManager.UpdateHealthBar(30, 120);
		Assert.Equal(0.25f, level.UC.Health_Fill_Image.fillAmount);
		GameManager.UpdateCompanionHealthBar(60, 40);
		Assert.Equal(1f, level.UC.Companion_Fill_Image.fillAmount);
		Assert.Equal(0, ended);

		// Here the end count is expected at 2 after 2.1 s and at 3 once GameOver is set and two
		// more seconds have passed.
		Host.Play();
		Host.Add<Timer>("Timer", t => t.timerEndEvent.AddListener(() => ended++));
		Engine.Run(2.1f);
		Assert.Equal(2, ended);
		GameManager.GameOver = true;
		Engine.Run(2f);
		Assert.Equal(3, ended);
	}

	[Fact]
	public void Low_player_health_or_20_seconds_fade_its_objects_once()
	{
		Level level = Host.Play();
		GameObject next = Host.Off("Next");
		vTopDownController player = level.Player.GetComponent<vTopDownController>();
		Host.Add<Player_Health_Checker>("Checker", c => c.ObjectsToActivate = new[] { next });
		Engine.Run(0.5f);
		// Health at 50 brings the objects up within 1.1 s; hidden again, they stay hidden through
		// 20 more seconds, so the checker acts only once.
		player.currentHealth = 50;
		Engine.Run(1.1f);
		Assert.True(next.activeSelf);
		next.SetActive(false);
		Engine.Run(20f);
		Assert.False(next.activeSelf);
	}
}
