/*
 * Checks trigger-driven helpers: TriggerSystem object swaps with tag filtering, done at once or
 * through the fade, and its enter and exit events; MenuTrigger's tag list; timed scripts that
 * restart their wait each time they are enabled; the collision prompt, placement followers and
 * joystick enabler; and fade calls, lock triggers and lock results. Objects are built with
 * Host.Add and entered through Host.In and Host.Out, and the clock steps straddle each expected
 * delay.
 */
using Invector.CharacterController;
using LHToolkit;
using UnityEngine;
using Xunit;

public class TriggerTests
{
	[Fact]
	public void Triggers_swap_objects_at_once_or_through_the_fade_and_fire_their_events()
	{
		Level level = Host.Play();
		GameObject on = Host.Off("On"), off = new GameObject("Off"), faded = Host.Off("Faded");
		string events = "";
		TriggerSystem plain = Host.Add<TriggerSystem>("Plain", t =>
		{
			t.Tag = "Truck";
			t.Tag_2 = "Player";
			t.StopPlayerMovement = true;
			t.ObjectsToActivate = new[] { on };
			t.ObjectsToDeactivate = new[] { off };
			t.TriggerEnterEvent.AddListener(() => events += "enter ");
			t.TriggerExitEvent.AddListener(() => events += "exit ");
		});
		TriggerSystem fading = Host.Add<TriggerSystem>("Fading", t =>
		{
			t.Tag = "Player";
			t.Use_Fade = true;
			t.ObjectsToActivate = new[] { faded };
		});
		Engine.Step();
		Host.In(level.Guard, plain.gameObject);
		Assert.Equal("", events);
		Host.In(level.Player, plain.gameObject);
		Assert.True(on.activeSelf && events == "enter ");
		// StopPlayerMovement clears AllowMovement on entry.
		Assert.False(off.activeSelf || GameManager.AllowMovement);
		Host.Out(level.Player, plain.gameObject);
		Assert.Equal("enter exit ", events);
		// The fading trigger leaves movement allowed, and its objects switch between 0.9 and 1.1
		// s.
		Host.In(level.Player, fading.gameObject);
		Assert.True(GameManager.AllowMovement);
		Engine.Run(0.9f);
		Assert.False(faded.activeSelf);
		Engine.Run(0.2f);
		Assert.True(faded.activeSelf);

		int menu = 0;
		MenuTrigger door = Host.Add<MenuTrigger>("MenuDoor", m =>
		{
			// Only listed tags fire, so the player adds nothing and the guard counts once; with
			// destroyObj set, the guard is gone after the next step.
			m.tagsToDetect.Add("Enemy");
			m.destroyObj = true;
			m.TriggerEnterEvent.AddListener(() => menu++);
		});
		Host.In(level.Player, door.gameObject);
		Host.In(level.Guard, door.gameObject);
		Assert.Equal(1, menu);
		Engine.Step();
		Assert.True(level.Guard == null);
	}

	[Fact]
	public void Timed_scripts_act_after_their_wait_each_time_they_are_enabled()
	{
		Host.Play();
		int fired = 0;
		// Disabling and re-enabling at 0.9 s restarts the one-second wait, so the event fires
		// between 1.1 and 2.1 s rather than at 1 s.
		TimedEvent timed = Host.Add<TimedEvent>("Timed", t => { t.waitTime = 1; t.toDoEvent.AddListener(() => fired++); });
		DisableMe hide = Host.Add<DisableMe>("Hide", d => d.waitTime = 1);
		// With _destroy set, the two-second script destroys its object instead of hiding it.
		DisableMe gone = Host.Add<DisableMe>("Gone", d => { d.waitTime = 2; d._destroy = true; });
		GameObject weights = Host.Off("Weights");
		Dumbell_Wait wait = Host.Add<Dumbell_Wait>("Dumbbells", d => d.ObjectsToActivte = new[] { weights });
		Engine.Run(0.9f);
		Assert.Equal(0, fired);
		timed.gameObject.SetActive(false);
		timed.gameObject.SetActive(true);
		// Dumbell_Wait is off until 2.1 s; after it is enabled again, it activates its objects
		// between 4.9 and 5.1 s later.
		wait.gameObject.SetActive(false);
		Engine.Run(0.2f);
		Assert.Equal(0, fired);
		Assert.False(hide.gameObject.activeSelf);
		Engine.Run(1f);
		Assert.Equal(1, fired);
		Assert.True(gone == null);
		wait.gameObject.SetActive(true);
		Engine.Run(4.9f);
		Assert.False(weights.activeSelf);
		Engine.Run(0.2f);
		Assert.True(weights.activeSelf);
	}

	[Fact]
	public void Placement_prompt_and_joystick_scripts_follow_their_objects()
	{
		Level level = Host.Play();
		GameObject prompt = Host.Off("Prompt"), mark = new GameObject("Mark");
		mark.transform.position = new Vector3(1, 2, 3);
		OnCollision bump = Host.Add<OnCollision>("Bump", o => o.Prompt = prompt);
		// Only the player's collision shows the prompt.
		Engine.Collide(Host.Box(level.Guard), Host.Box(bump.gameObject));
		Assert.False(prompt.activeSelf);
		Engine.Collide(Host.Box(level.Player), Host.Box(bump.gameObject));
		Assert.True(prompt.activeSelf);
		// Both followers are in place on activation, without a step: on the mark, and on the mark
		// plus (0,1,0), which is (1,3,3).
		Drop_Object drop = Host.Add<Drop_Object>("Drop", d => d.Object_Ps = mark.transform);
		Positions_Offset offset = Host.Add<Positions_Offset>("Offset", p => { p.Pos = mark; p.Offset = new Vector3(0, 1, 0); });
		Assert.Equal(0f, Vector3.Distance(mark.transform.position, drop.transform.position), 3);
		Assert.Equal(0f, Vector3.Distance(new Vector3(1, 3, 3), offset.transform.position), 3);

		vTopDownController controls = level.Player.GetComponent<vTopDownController>();
		JoyStick_Enable stick = Host.Add<JoyStick_Enable>("Stick", j => { j.TC = level.TC; j.TopDownController = level.UC.TopDownController; });
		// The stick is shown while the enabler is on; disabling it hides the stick and locks
		// movement. A re-enable releases the lock only while the controller object is active.
		Assert.True(level.TC.sticks[0].visible);
		stick.gameObject.SetActive(false);
		Assert.True(controls.LockMovement);
		Assert.False(level.TC.sticks[0].visible);
		level.UC.TopDownController.SetActive(false);
		stick.gameObject.SetActive(true);
		Assert.True(controls.LockMovement);
		level.UC.TopDownController.SetActive(true);
		stick.gameObject.SetActive(false);
		stick.gameObject.SetActive(true);
		Assert.False(controls.LockMovement);
	}

	[Fact]
	public void Fades_change_the_task_open_locks_and_the_bomb_and_running_out_of_pins_fails()
	{
		Level level = Host.Play();
		GameObject shown = Host.Off("Shown");
		// The bomb sits on an inactive object, so the test can see Fade_Call activate it.
		LHContainer bomb = Host.Off("Bomb").AddComponent<LHContainer>();
		Fade_Call call = Host.Add<Fade_Call>("FadeCall", f =>
		{
			f.ObjectToActivate = new[] { shown };
			f.IsLastScene = true;
			f.BombObj = bomb;
			f.Change_Instructions = true;
			f.Text_Instruction = "Defuse the bomb";
		});
		// The task text changes as soon as Fade_Call is added; its objects come on by 1.1 s, and
		// the bomb, with IsLastScene set, comes on by 2.1 s, when the script's object is
		// destroyed.
		Assert.Equal("Defuse the bomb", level.UC.Txt_Task.text);
		Engine.Run(1.1f);
		Assert.True(shown.activeSelf);
		Assert.False(bomb.gameObject.activeSelf);
		Engine.Run(1f);
		Assert.True(bomb.gameObject.activeSelf && call == null);

		LHContainer door = Host.Off("DoorLock").AddComponent<LHContainer>();
		// Entry freezes movement; within 1.1 s the door lock is shown and the trigger hides.
		Open_Lock_Trigger lockTrigger = Host.Add<Open_Lock_Trigger>("LockTrigger", o => { o.DoorObj = door; o.StopPlayerMovement = true; });
		Host.In(level.Player, lockTrigger.gameObject);
		Assert.False(GameManager.AllowMovement);
		Engine.Run(1.1f);
		Assert.True(door.gameObject.activeSelf);
		Assert.False(lockTrigger.gameObject.activeSelf);

		// A successful lock return starts a screen fade, about halfway at 0.5 s, and the game goes
		// on; a failed return fails the level with the pins message.
		GameManager.ReturnFromLock(true);
		Engine.Run(0.5f);
		Assert.InRange(level.GM.Fade_Screen.GetComponent<UnityEngine.UI.Image>().canvasRenderer.GetAlpha(), 0.4f, 0.6f);
		Assert.False(GameManager.GameOver);
		GameManager.ReturnFromLock(false);
		Assert.Equal("You are out of pins.", Host.Failed(level));
	}
}
