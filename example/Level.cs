// The start's level: the engine's part of one level, built the way its scene would be (inspector
// values set on inactive objects, then activated), and the host's taps, keys and trigger moves.
// The tests build their level through this same code.
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Invector;
using Invector.CharacterController;

/// <summary>
/// Builds one level's scene in code: each object is created by name, and the UIController,
/// GameManager, player, truck, camera, minimap, touch controller, guard and stealth zone get their
/// fields and cross-references as an inspector would set them. Only once all of that is done are
/// the root objects switched on. Load clears the static game state and the engine, makes each
/// loaded Level_ scene construct a new Level into Current, and steps one frame so the caller gets
/// that level back. Objects and Buttons index what was built, so Tap can press a button by the
/// method it calls and Describe can print the visible panels, buttons, texts and stick.
/// </summary>
public class Level
{
	/// <summary>The build's scene order: the menu, then ten levels at build indexes 1 to 10.</summary>
	public static readonly string[] Scenes = { "1-Menu", "Level_1", "Level_2", "Level_3", "Level_4", "Level_5", "Level_6", "Level_7", "Level_8", "Level_9", "Level_10" };

	/// <summary>The level of the scene loaded last, or null once a scene that isn't a level is loaded.</summary>
	public static Level Current;

	/// <summary>
	/// Keyed by the name passed to Obj, even if the object is renamed later; a second object with
	/// the same key would replace the first entry.
	/// </summary>
	public readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// Keyed by the bound method's bare name, so one key can hold several buttons in creation
	/// order: Btn_Restart holds the pause, complete and fail restart buttons, and Btn_Next holds
	/// both the story's Next and the Level_Complete Next.
	/// </summary>
	public readonly Dictionary<string, List<Button>> Buttons = new Dictionary<string, List<Button>>();
	/// <summary>
	/// Only root objects that should end up active; the Truck is a root made inactive, so it is
	/// left out and stays off.
	/// </summary>
	readonly List<GameObject> roots = new List<GameObject>();
	public GameManager GM;
	public UIController UC;
	public Attack_System Attack;
	public TouchController TC;
	public GameObject Canvas, Player, Truck, Camera, MiniMap, Guard;
	public GameObject[] Panels;

	/// <summary>Starts the program afresh and loads the scene; the level is built at the end of that frame.</summary>
	public static Level Load(string scene)
	{
		Engine.Reset();
		// These statics outlive a scene load, so flags from a run that was failed or completed
		// would otherwise leak into the new one.
		GameManager.IsCrouch = GameManager.Run_ = GameManager.Level_Complete = GameManager.Level_Failed = false;
		GameManager.LevelFailed_Cause = null;
		GameManager.ObjectToPick = null;
		GameManager.MenuScreen = string.Empty;
		SceneManager.scenesInBuild = Scenes;
		// Every load replaces Current; loading "1-Menu" or any other scene without the Level_
		// prefix sets it to null, which Program checks before each event.
		SceneManager.sceneLoaded += (loaded, mode) => Current = loaded.name.StartsWith("Level_") ? new Level() : null;
		SceneManager.LoadScene(scene);
		// Current is read only after this step, because the sceneLoaded handler that builds the
		// Level runs during it.
		Engine.Step();
		return Current;
	}

	/// <summary>
	/// Every root is created inactive and switched on only at the end, so no component becomes
	/// active while a field it needs is still unset.
	/// </summary>
	Level()
	{
		Canvas = Obj("Canvas");
		UC = Canvas.AddComponent<UIController>();
		GameObject gm = Obj("GameManager");
		GM = gm.AddComponent<GameManager>();
		// The UI and the manager each hold the other, so both links are set before anything is
		// activated.
		UC.GM = GM;
		GM.uicontroller = UC;
		GM.levelEnemies = 5;
		GM.Txt_Chapter = "Chapter 1: The Cell";
		GM.Txt_LvlDescription = "Get past the guard and out of the cell block.";
		GM.InstructionText = "Take the guard down";
		GM.Story = new[] { "The guard has the keys.", "Crouch, sneak up and take him down." };
		GM.Next_LevelStory = "Next: the yard.";

		UC.Crouch = Art("Crouch");
		UC.Stand = Art("Stand");
		UC.Run = Art("Run");
		UC.Walk = Art("Walk");
		// Same order as Attack.Weapons, so one index picks both a weapon's sprite and its name and
		// damage.
		UC.Weapons = new[] { Art("Fist"), Art("Knife"), Art("Pistol") };

		UC.InGame = Obj("InGame", Canvas, false);
		UC.Txt_Task = Txt("Txt_Task", UC.InGame);
		UC.Txt_Score = Txt("Txt_Score", UC.InGame);
		UC.Health_Fill_Image = Obj("Health", UC.InGame).AddComponent<Image>();
		UC.Companion_Fill_Image = Obj("Companion_Health", UC.InGame).AddComponent<Image>();
		UC.Txt_Crouch = Txt("Txt_Crouch", UC.InGame, "Crouch to sneak", false).gameObject;
		UC.Txt_Sneak = Txt("Txt_Sneak", UC.InGame, "Sneak up and take him down", false).gameObject;
		UC.Txt_Shackle = Txt("Txt_Shackle", UC.InGame, "Shackle him", false).gameObject;
		UC.Btn_EnterCar = Btn("Btn_EnterCar", UC.InGame, UC.TopToCar);
		UC.Btn_ExitCar = Btn("Btn_ExitCar", UC.InGame, UC.CarToTop, false);
		UC.TopDownController = Obj("TopDownController", UC.InGame);
		UC.Btn_Attack = Btn("Btn_Attack", UC.TopDownController, UC._Btn_Attack);
		UC.Attack_Image = UC.Btn_Attack.GetComponent<Image>();
		// Starts on the fist sprite, matching Attack_System's CurrentWeapon of 0.
		UC.Attack_Image.sprite = UC.Weapons[0];
		UC.Btn_Stun = Btn("Btn_Stun", UC.TopDownController, UC._Btn_StunAttack, false);
		UC.Stun_Fill_Image = Obj("Stun_Fill", UC.Btn_Stun, false).AddComponent<Image>();
		UC.Btn_Switch = Btn("Btn_Switch", UC.TopDownController, UC._Btn_Switch, false);
		UC.Btn_Crouch = Btn("Btn_Crouch", UC.TopDownController, UC.Crouch_Toggle);
		UC.Btn_Crouch.GetComponent<Image>().sprite = UC.Crouch;
		UC.Btn_Run = Btn("Btn_Run", UC.TopDownController, UC.Run_Toggle);
		UC.Btn_Run.GetComponent<Image>().sprite = UC.Run;
		UC.Btn_Stealth = Btn("Btn_Stealth", UC.TopDownController, UC._Btn_Stealth, false);
		UC.Btn_Shackle = Btn("Btn_Shackle", UC.TopDownController, UC._Btn_Shackle, false);
		// As in the scene, these two clicks also end the Level_2 focus tutorial.
		UC.Btn_Stealth.GetComponent<Button>().onClick.AddListener(() => UC.RemoveFoucus(UC.Btn_Stealth));
		UC.Btn_Shackle.GetComponent<Button>().onClick.AddListener(() => UC.RemoveFoucus(UC.Btn_Shackle));
		UC.Btn_Pick = Btn("Btn_Pick", UC.TopDownController, UC._Btn_Pick, false);
		UC.Btn_Carry = Btn("Btn_Carry", UC.TopDownController, UC._Btn_Carry, false);
		UC.Btn_Drop = Btn("Btn_Drop", UC.TopDownController, UC._Btn_DropHuman, false);
		// With no click method this button is never added to Buttons, so Tap cannot reach it.
		UC.Btn_Action = Btn("Btn_Action", UC.TopDownController, null, false);
		UC.VehicleController = Obj("VehicleController", UC.InGame, false);
		UC.SW = Obj("SteeringWheel", UC.VehicleController).AddComponent<SteeringWheel>();
		UC.timer = Obj("Timer", UC.InGame, false);
		UC.timerText = Txt("Txt_Timer", UC.timer);
		UC.DistanceCalculator = Obj("Distance", UC.InGame, false).AddComponent<Image>();
		UC.Btn_Pause = Btn("Btn_Pause", Canvas, UC._Btn_Pause, false);
		UC.FocusPanel = Obj("FocusPanel", Canvas, false);

		UC.Dialogues = Obj("Dialogues", Canvas, false);
		UC.Dialogues.AddComponent<Image>();
		GameObject instruction = Obj("Instruction", UC.Dialogues, false);
		UC.Dialogues.AddComponent<Dialogues_Panel>()._Instruction = instruction;
		GameObject story = Obj("Story", instruction);
		Instructions typer = story.AddComponent<Instructions>();
		typer.UC = UC;
		typer.txt = story.AddComponent<Text>();
		// Registered under "Btn_Next", ahead of the Level_Complete Next button, so Tap("Btn_Next")
		// tries this story button first.
		typer.NextBtn = Btn("Btn_StoryNext", story, typer.Btn_Next, false);
		typer.ObjectToActivate = new[] { UC.InGame, UC.Btn_Pause };
		typer.ObjectToDeActivate = new[] { UC.Dialogues };
		typer.invokeGameStart = true;

		UC.Level_Start = Obj("Level_Start", Canvas, false);
		GameObject startAnim = Panel_Anim(UC.Level_Start);
		UC.Txt_Chapter = Txt("Txt_Chapter", startAnim);
		UC.Txt_LvlDescription = Txt("Txt_LvlDescription", startAnim);
		Btn("Btn_Start", startAnim, UC.Btn_LevelStart);
		UC.Level_Pause = Obj("Level_Pause", Canvas, false);
		GameObject pauseAnim = Panel_Anim(UC.Level_Pause);
		Btn("Btn_Resume", pauseAnim, UC.Btn_Resume);
		Btn("Btn_Pause_Restart", pauseAnim, UC.Btn_Restart);
		Btn("Btn_Pause_MainMenu", pauseAnim, UC.Btn_MainMenu);
		UC.Level_Complete = Obj("Level_Complete", Canvas, false);
		Btn("Btn_Next", UC.Level_Complete, UC.Btn_Next);
		Btn("Btn_Complete_Restart", UC.Level_Complete, UC.Btn_Restart);
		Btn("Btn_LevelSelect", UC.Level_Complete, UC.Btn_LevelSelect);
		UC.Level_Fail = Obj("Level_Fail", Canvas, false);
		UC.Txt_Level_Failed = Txt("Txt_Level_Failed", UC.Level_Fail);
		Btn("Btn_Fail_Restart", UC.Level_Fail, UC.Btn_Restart);
		Btn("Btn_Fail_MainMenu", UC.Level_Fail, UC.Btn_MainMenu);
		UC.Level_Load = Obj("Level_Load", Canvas, false);
		UC.Txt_NextLvl = Txt("Txt_NextLvl", UC.Level_Load);
		UC.Level_Last_Panel = Obj("Level_Last_Panel", Canvas, false);
		Btn("Btn_Last_MainMenu", UC.Level_Last_Panel, UC.Btn_MainMenu);
		// The order in which Describe lists the panels that are shown.
		Panels = new[] { UC.Level_Start, UC.Dialogues, UC.FocusPanel, UC.Level_Pause, UC.Level_Complete, UC.Level_Fail, UC.Level_Load, UC.Level_Last_Panel };

		GameObject fade = Obj("Fade", Canvas);
		fade.AddComponent<Image>();
		fade.AddComponent<Fade_>().Wait_Time = 1f;
		GM.Fade_Screen = fade;
		UC.FadeImage = Obj("FadeImage", Canvas).AddComponent<Image>();

		// The player is a root and active; GM.Player and the Level's Player field are the same
		// object.
		Player = GM.Player = Obj("Player");
		Player.tag = "Player";
		Player.AddComponent<BoxCollider>();
		Attack = Player.AddComponent<Attack_System>();
		Attack.Weapons = new[] { "Fist", "Knife", "Pistol" };
		// Indexes match Weapons. Traced through Attack_System.Attack, a guard at 100 health drops
		// to 70, 40 and 10 under fists and dies on the fourth hit at -20; the knife takes two
		// hits.
		Attack.Damage = new[] { 30f, 50f, 20f };
		Player.AddComponent<vTopDownController>();
		// A child of the player, so this trigger box moves with it; "enter Guard Range" in Program
		// uses it by this name.
		GameObject range = Obj("Range", Player);
		range.AddComponent<BoxCollider>().size = new Vector3(3, 2, 3);
		range.AddComponent<PlayerTrigger>();
		Obj("HelpTransform", Player);

		// Passing false leaves the truck out of roots, so it stays inactive after construction.
		Truck = GM.Truck = Obj("Truck", null, false);
		Truck.AddComponent<Rigidbody>();
		Truck.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
		// Obj registers this object as "Truck_HelpTransform" in Objects and then renames it, so
		// Truck.transform.FindChild("HelpTransform") finds it while Objects["HelpTransform"] still
		// means the player's.
		Obj("Truck_HelpTransform", Truck).name = "HelpTransform";
		Truck.transform.position = new Vector3(10, 0, 0);

		Camera = GM.MainCamera = Obj("Main Camera");
		Camera.AddComponent<v3rdPersonCamera>();
		Camera.AddComponent<SmoothFollow>().enabled = false;
		Camera.transform.position = new Vector3(0, 10, -6);

		MiniMap = GM.MiniMap = Obj("MiniMap");
		MiniMap.AddComponent<miniCameraScript>().MiniMapTarget = Player.transform;
		MiniMap.AddComponent<Radar>().helpTransform = Player.transform.FindChild("HelpTransform");

		TC = UC.TC = Obj("TouchController").AddComponent<TouchController>();
		// The stick starts hidden, so TouchController.GetAxis reads 0 and Describe prints "hidden"
		// until GameStartEvent runs EnableGUI.
		TC.sticks = new[] { new TouchStick { visible = false } };
		GM.GameStartEvent.AddListener(TC.sticks[0].EnableGUI);

		Guard = Obj("Guard");
		Guard.tag = "Enemy";
		Guard.transform.position = new Vector3(0, 0, 4);
		Guard.AddComponent<BoxCollider>();
		Guard.AddComponent<v_AIController>();
		Guard.AddComponent<OnEnemyDead>().WinCondition = true;

		GameObject zone = Obj("StealthZone");
		zone.transform.position = new Vector3(0, 0, 3);
		zone.AddComponent<BoxCollider>().size = new Vector3(6, 2, 6);
		zone.AddComponent<Stealth_Trigger>();

		// Activates eight roots in creation order: Canvas, GameManager, Player, Main Camera,
		// MiniMap, TouchController, Guard, StealthZone.
		foreach (GameObject root in roots) root.SetActive(true);
	}

	// A scene object; roots wait inactive until the whole level is set, children take their own state.
	GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		Objects[name] = o;
		if (parent == null)
		{
			// A root is deactivated before anything is added to it; only roots listed in roots are
			// turned on later.
			o.SetActive(false);
			if (active) roots.Add(o);
		}
		else
		{
			// Setting the parent keeps the world pose, which is the origin for a new object, so
			// the child's local pose stays at zero.
			o.transform.parent = parent.transform;
			// A child's own flag; it shows only once its parent is also active in the hierarchy.
			o.SetActive(active);
		}
		return o;
	}

	Text Txt(string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = Obj(name, parent, active).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>A button with its Image, its click bound to the method as the inspector binds it.</summary>
	GameObject Btn(string name, GameObject parent, UnityAction click, bool active = true)
	{
		GameObject o = Obj(name, parent, active);
		o.AddComponent<Image>();
		Button button = o.AddComponent<Button>();
		// A null click skips both the listener and the registration.
		if (click != null)
		{
			button.onClick.AddListener(click);
			// Only the method's name is stored, not its class, so same-named methods on different
			// components share one key.
			string method = click.Method.Name;
			if (!Buttons.ContainsKey(method)) Buttons[method] = new List<Button>();
			Buttons[method].Add(button);
		}
		return o;
	}

	GameObject Panel_Anim(GameObject panel)
	{
		// Registered as, for example, "Level_Pause_Anim", then renamed, so every panel's tween
		// child is named "Panel_Anim" in the hierarchy while staying distinct in Objects.
		GameObject anim = Obj(panel.name + "_Anim", panel);
		anim.name = "Panel_Anim";
		anim.AddComponent<EasyTween>();
		return anim;
	}

	static Sprite Art(string name)
	{
		// A sprite here carries only its name, which is enough to tell which art a button shows.
		return new Sprite { name = name };
	}

	/// <summary>Clicks the first button bound to that method that can be tapped now.</summary>
	public bool Tap(string method)
	{
		List<Button> bound;
		// Buttons are tried in binding order and the first Click that reports success stops the
		// search.
		if (Buttons.TryGetValue(method, out bound))
		{
			foreach (Button b in bound)
			{
				if (b.Click()) return true;
			}
		}
		// False both when no button is bound to the method and when none could be clicked; Program
		// checks Buttons itself to tell these apart.
		return false;
	}

	/// <summary>What a player sees: the panels, the buttons (off where they can't be pressed) and the texts shown.</summary>
	public string Describe()
	{
		StringBuilder s = new StringBuilder("  panels:");
		foreach (GameObject p in Panels)
		{
			// A panel counts only if it and all of its parents are active.
			if (p.activeInHierarchy) s.Append(' ').Append(p.name);
		}
		s.Append("\n  buttons:");
		foreach (Button b in Canvas.GetComponentsInChildren<Button>())
		{
			s.Append(' ').Append(b.gameObject.name).Append(b.interactable ? "" : "(off)");
		}
		s.Append("\n  texts:");
		foreach (Text t in Canvas.GetComponentsInChildren<Text>())
		{
			// Texts left empty, such as Txt_Task before it is set, are skipped.
			if (t.text.Length > 0) s.Append(" [").Append(t.text).Append(']');
		}
		// Only the first stick is reported, the one GetAxis reads.
		s.Append("\n  stick: ").Append(TC.sticks[0].visible ? "shown" : "hidden");
		return s.ToString();
	}
}
