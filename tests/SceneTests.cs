/*
 * Exercises cutscene and scene-effect scripts on objects built by the test: animator switches
 * driven by named events, a fade that swaps objects and wins, the Return skip, delayed tweens and
 * rotations, the text typers, the water and fire pair with its item events, camera shake and the
 * bomb orbit, the Android notification calls, and the purchase and ad calls. Scripts are created
 * with Host.Add, so their fields are filled before activation, and animation events are raised
 * with SendMessage by name. Each time-based effect is checked just before and just after its
 * expected moment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
	[Fact]
	public void Cutscene_animators_switch_objects_blend_freeze_and_hand_over_by_their_events()
	{
		Host.Play();
		GameObject on = Host.Off("On"), both = new GameObject("Both");
		// Both appears in both lists and ends inactive, so deactivation is applied after
		// activation.
		CutSceneAnim end = Host.Add<CutSceneAnim>("Clip", c => { c.ObjectToactivate = new[] { on, both }; c.ObjectToDeactivate = new[] { both }; });
		end.gameObject.SendMessage("AnimEnd");
		Assert.True(on.activeSelf);
		Assert.False(both.activeSelf);
		// Next starts disabled, so the hand-over shows as it becoming enabled.
		Animator next = new GameObject("Next").AddComponent<Animator>();
		next.enabled = false;
		CutSceneAnimator actor = Host.Add<CutSceneAnimator>("Actor", a =>
		{
			a.gameObject.AddComponent<Animator>();
			a.AnimSpeed = 0.5f;
			a.AnimToPlay = new[] { next };
		});
		// With WaitTime 1, the Walk float stays 0 at first and reads 2 after 1.1 s.
		CutSceneAnimEvent blend = Host.Add<CutSceneAnimEvent>("Blend", b => { b.gameObject.AddComponent<Animator>(); b.EventName = "Walk"; b.Value = 2; b.WaitTime = 1; });
		// TimeToStop 1 freezes the animator to speed 0 by 1.1 s.
		CutSceneStopAnim stop = Host.Add<CutSceneStopAnim>("Stop", s => { s.gameObject.AddComponent<Animator>(); s.TimeToStop = 1; });
		CutSceneRandomAnimation crowd = Host.Add<CutSceneRandomAnimation>("Crowd", c => c.gameObject.AddComponent<Animator>());
		Engine.Step();
		Animator anim = actor.GetComponent<Animator>(), crowdAnim = crowd.GetComponent<Animator>();
		// AnimSpeed is applied to the actor's animator after one step.
		Assert.Equal(0.5f, anim.speed);
		// The random Counter is expected to lie in 1 to 4 and to have changed after six more
		// seconds.
		int first = crowdAnim.GetInteger("Counter");
		Assert.InRange(first, 1, 4);
		// Initial disables the actor's animator; AnimStop disables it again and enables each
		// animator in AnimToPlay.
		actor.gameObject.SendMessage("Initial");
		Assert.False(anim.enabled);
		anim.enabled = true;
		actor.gameObject.SendMessage("AnimStop");
		Assert.True(next.enabled && !anim.enabled);
		Assert.Equal(0f, blend.GetComponent<Animator>().GetFloat("Walk"));
		Engine.Run(1.1f);
		Assert.Equal(2f, blend.GetComponent<Animator>().GetFloat("Walk"));
		Assert.Equal(0f, stop.GetComponent<Animator>().speed);
		Engine.Run(6f);
		Assert.NotEqual(first, crowdAnim.GetInteger("Counter"));
	}

	[Fact]
	public void Cutscene_fades_skips_delayed_tweens_and_rotations_run_on_time()
	{
		Host.Play();
		GameObject scene = new GameObject("Scene"), after = Host.Off("After");
		CutSceneFade fade = Host.Add<CutSceneFade>("CutFade", f =>
		{
			f.gameObject.AddComponent<Image>();
			f.ObjectToactivate = new[] { after };
			f.ObjectToDeactivate = new[] { scene };
			// Win makes the end of the fade also end the game.
			f.Win = true;
		});
		// The objects swap between 0.9 and 1.1 s; by 3.1 s the fade object is off and GameOver is
		// set.
		Engine.Run(0.9f);
		Assert.False(after.activeSelf);
		Engine.Run(0.2f);
		Assert.True(after.activeSelf && !scene.activeSelf);
		Engine.Run(2f);
		Assert.False(fade.gameObject.activeSelf);
		Assert.True(GameManager.GameOver);

		GameObject panel = new GameObject("SkipPanel"), skipFade = Host.Off("SkipFade");
		skipFade.transform.parent = panel.transform;
		Host.Add<CutScene_Skip>("Skip", s => s.FadeObj = skipFade);
		Engine.Step();
		// While its panel is inactive, Return does nothing; once the panel is active, Return shows
		// the skip fade object.
		panel.SetActive(false);
		Engine.Press(KeyCode.Return);
		Engine.Step();
		Assert.False(skipFade.activeSelf);
		panel.SetActive(true);
		Engine.Press(KeyCode.Return);
		Engine.Step();
		Assert.True(skipFade.activeSelf);

		EasyTween tween = null;
		// With a delay of 1, the tween opens between 0.9 and 1.1 s.
		Host.Add<AnimDelay>("Delayed", a => { a.delay = 1; tween = a.gameObject.AddComponent<EasyTween>(); tween.isOpen = false; });
		// Turning to 90 degrees on Y reaches about 45 degrees at 2.5 s and 90 by 5.5 s.
		Rotate_Obj door = Host.Add<Rotate_Obj>("Door", r => { r.rotateY = true; r.Rotate_Yvalue = 90; });
		Engine.Run(0.9f);
		Assert.False(tween.isOpen);
		Engine.Run(0.2f);
		Assert.True(tween.isOpen);
		Engine.Run(1.4f);
		Assert.Equal(45f, door.transform.localEulerAngles.y, 0);
		Engine.Run(3f);
		Assert.Equal(90f, door.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void Other_typers_type_their_lines_then_win_lose_or_swap_their_objects()
	{
		Level level = Host.Play();
		Text line = Host.Add<Text>("Line"), objective = Host.Add<Text>("Objective");
		AutoType auto = Host.Add<AutoType>("AutoType", a =>
		{
			a.txt = line;
			a.story = new[] { "abcd" };
			a.Speed = 0.2f;
			a.looseTrigger = true;
			a.looseCondition = "Caught";
		});
		Engine.Step();
		// After two skips, all four letters are shown by 0.4 s.
		auto.Btn_Skip();
		auto.Btn_Skip();
		Engine.Run(0.4f);
		Assert.Equal("abcd", line.text);
		// With looseTrigger and a looseCondition of Caught, the level fails with that text about
		// 1.6 s in, and the typer hides itself.
		Engine.Run(1.2f);
		Assert.Equal("Caught", Host.Failed(level));
		Assert.False(auto.gameObject.activeSelf);

		level = Host.Play();
		GameObject shown = Host.Off("Shown"), panel = new GameObject("Panel"), holder = new GameObject("Holder");
		holder.transform.parent = panel.transform;
		GameObject next = Host.Off("Next");
		// The parent argument places the tips under Holder, inside Panel.
		In_Game_Instructions tips = Host.Add<In_Game_Instructions>("Tips", t =>
		{
			t.Story = new[] { "Go", "Hide" };
			t.txt = line;
			t.NextBtn = next;
			t.ObjectToActivate = new[] { shown };
			t.Objective = "Reach the gate";
			t.Current_Text = objective;
			t.WinTrigger = true;
		}, holder);
		// NextBtn shows within 0.2 s; Return then moves on to Hide, whose first letter appears
		// after one step.
		Engine.Run(0.2f);
		Assert.True(next.activeSelf);
		Engine.Press(KeyCode.Return);
		Engine.Step();
		Assert.Equal("H", line.text);
		// Btn_Next activates the objects, writes the objective, hides the tips and, because
		// WinTrigger is set, completes the level within 2.2 s.
		tips.Btn_Next();
		Assert.True(shown.activeSelf && objective.text == "Reach the gate");
		Assert.False(tips.gameObject.activeSelf);
		Engine.Run(2.2f);
		Assert.True(level.UC.Level_Complete.activeSelf);

		GameObject swapped = Host.Off("Swapped");
		CutSceneStory story = Host.Add<CutSceneStory>("CutStory", s => { s.Story = new[] { "A", "B" }; s.txt = line; s.ObjectsToActivate = new[] { swapped }; });
		// The line is cleared so that the check sees CutSceneStory's own typing: the last entry B
		// after 1.2 s, with the swapped object on.
		line.text = "";
		Engine.Run(1.2f);
		Assert.Equal("B", line.text);
		Assert.True(swapped.activeSelf);
	}

	[Fact]
	public void Water_puts_a_fire_out_after_its_health_and_the_item_scores_and_fires_its_events()
	{
		Level level = Host.Play();
		level.GM.levelEnemies = 1;
		List<string> events = new List<string>();
		FireCollision fire = Host.Add<FireCollision>("Fire", f =>
		{
			f.health = 3;
			f.gameObject.AddComponent<BoxCollider>();
			f.gameObject.AddComponent<ParticleSystem>();
			new GameObject("Smoke").transform.parent = f.transform;
			f.transform.FindChild("Smoke").gameObject.AddComponent<ParticleSystem>();
			ItemOnDead item = f.gameObject.AddComponent<ItemOnDead>();
			item.increamentScore = true;
			item.Items_Num = 1;
			item.ThisItem.AddListener(() => events.Add("this"));
			item.AllItem.AddListener(() => events.Add("all"));
			item.NoOfItems.AddListener(() => events.Add("count"));
		});
		WaterCollision hose = Host.Add<WaterCollision>("Hose");
		// Against a health of 3, two hits leave the fire burning; the third kills it, disabling
		// its collider and looping on every particle system, including Smoke.
		for (int i = 0; i < 2; i++) hose.gameObject.SendMessage("OnParticleCollision", fire.gameObject);
		Assert.False(fire.isDead);
		hose.gameObject.SendMessage("OnParticleCollision", fire.gameObject);
		Assert.True(fire.isDead);
		Assert.False(fire.GetComponent<BoxCollider>().enabled);
		foreach (ParticleSystem p in fire.GetComponentsInChildren<ParticleSystem>()) Assert.False(p.main.loop);
		// The item events wait about two seconds and then run in the order all, count, this;
		// increamentScore brings the score to 1 / 1 against levelEnemies 1.
		Engine.Run(1.9f);
		Assert.Empty(events);
		Engine.Run(0.2f);
		Assert.Equal(new[] { "all", "count", "this" }, events);
		Assert.Equal("1 / 1", level.UC.Txt_Score.text);
	}

	[Fact]
	public void A_shake_moves_the_camera_smoothly_and_puts_it_back_and_the_stick_turns_it_round_the_bomb()
	{
		Level level = Host.Play();
		Vector3 start = level.Camera.transform.localPosition;
		level.Camera.AddComponent<CameraShaker>();
		ShakeCamera shake = level.Camera.AddComponent<ShakeCamera>();
		Engine.Step();
		// Over ten steps, the camera must move more than 0.01 from its start, but no single step
		// may exceed 0.15, so the shake is smooth rather than a jump.
		shake.Shake();
		bool moved = false;
		float step = 0;
		Vector3 last = level.Camera.transform.localPosition;
		for (int i = 0; i < 10; i++)
		{
			Engine.Step();
			Vector3 now = level.Camera.transform.localPosition;
			moved |= Vector3.Distance(now, start) > 0.01f;
			step = System.Math.Max(step, Vector3.Distance(now, last));
			last = now;
		}
		Assert.True(moved);
		Assert.InRange(step, 0.001f, 0.15f);
		// A second shake is given 0.6 s and must leave the camera exactly at its start.
		shake.Shake();
		Engine.Run(0.6f);
		Assert.Equal(0f, Vector3.Distance(start, level.Camera.transform.localPosition));

		GameObject bomb = new GameObject("Bomb");
		// The bomb view sits at the origin, like Bomb, so the camera's distance from the origin is
		// the orbit radius.
		Host.Add<RotateBomb>("BombView", r => { r.TC = level.TC; r.cameraObject = level.Camera.transform; r.transform.position = bomb.transform.position; });
		level.TC.sticks[0].EnableGUI();
		float distance = Vector3.Distance(Vector3.zero, start);
		Engine.Run(0.5f);
		Assert.Equal(0f, Vector3.Distance(start, level.Camera.transform.position), 3);
		// A sideways input of 0.3 for 0.5 s turns the camera about the bomb to 45 degrees of yaw
		// while keeping the same radius.
		level.TC.sticks[0].input = new Vector2(0.3f, 0);
		Engine.Run(0.5f);
		Assert.True(Vector3.Distance(start, level.Camera.transform.position) > 1);
		Assert.Equal(distance, level.Camera.transform.position.magnitude, 2);
		Assert.Equal(45f, level.Camera.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void The_notification_is_scheduled_through_the_android_plug_in()
	{
		Host.Play();
		// The call record is cleared so that only these three scripts are counted.
		AndroidJavaClass.calls.Clear();
		Application.productName = "Escape";
		// Only enabled scripts schedule: Debug and Daily make two calls, and Off makes none.
		Host.Add<LocalNotification>("Debug", n => { n.EnableLocalNotification = n.isDebugOn = true; n.NotificationText = "x"; });
		Host.Add<LocalNotification>("Daily", n => { n.EnableLocalNotification = true; n.HoursDelay = 24; n.NotificationText = "Come back"; });
		Host.Add<LocalNotification>("Off", n => n.NotificationText = "never");
		Engine.Step();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(2, AndroidJavaClass.calls.Count);
		// Debug mode uses its own text and 120000 ms; the daily script passes 24 hours as 24 ×
		// 3600 × 1000 = 86400000 ms.
		Assert.Contains("SetRepeatingNotification(1, 120000, Escape, TEST NOTIFICATION. DEBUG MODE IS ON.", AndroidJavaClass.calls[0]);
		Assert.Contains("(1, 86400000, Escape, Come back, Come back, 86400000, 1, 1, 1, app_icon, app_icon, 16729156, com.unity3d.player.UnityPlayerActivity)", AndroidJavaClass.calls[1]);
	}

	[Fact]
	public void A_purchase_comes_back_unpaid_and_a_rewarded_video_rewards_the_player()
	{
		Host.Play();
		exampleScript shop = Host.Add<exampleScript>("Shop");
		Engine.Step();
		// The purchase is expected to be cancelled rather than succeed, the rewarded video logs a
		// reward, and the pause ad asks for interstitial 3.
		string log = Host.Log(() =>
		{
			shop.purchaseIAppItem();
			shop.showRewardedVideo();
			shop.showPauseAd();
			shop.showLeaderboard();
		});
		Assert.Contains("Purchase Cancelled with SKU::com.gss.head.shooter.american.city.sniper.coin_pack1", log);
		Assert.DoesNotContain("Purchase Success", log);
		Assert.Contains("User shall be reawarded", log);
		Assert.Contains("interstitial 3", log);
	}
}
