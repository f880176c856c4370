using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.Utility;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ConsoliDLL;

/// <summary>
/// Scene-wide coordinator for one level; most members are static so other scripts reach it without
/// a reference, which assumes one GameManager per loaded scene.
/// </summary>
public class GameManager : MonoBehaviour {

	public enum States
	{
		Human,
		Truck
	}

	public States PlayerState; // get player states
	public static GameManager GM; // get player manager
	//
	public UIController uicontroller; // get UI controller
	public static UIController UC; // get UI controller static 
	//
	public GameObject Player; // human prefab
	/// <summary>
	/// Set from Player in Awake and never reassigned, so it stays the human object even while the
	/// truck is driven; attack buttons act on it.
	/// </summary>
	public static GameObject Current_Player; // get player object
	public GameObject Truck; // truck prefab
	public GameObject MainCamera;

	private v3rdPersonCamera TPC; // top down scripting
	private SmoothFollow SF; // vehicle controller
	//
	public static string MenuScreen = string.Empty; // Represents from what panel we open the scene

	/// <summary>
	/// Static, so it outlives the scene; Awake resets it to true on each level load.
	/// </summary>
	public static bool AllowMovement = true; // defines if the player input is allow or not.
	/// <summary>
	/// Any script may set this flag; Update starts the complete sequence on the next frame and
	/// clears it, so setting it twice in one frame still runs the sequence once.
	/// </summary>
	public static bool Level_Complete; // defines if the level is complete or not.
	public static bool Level_Failed; // defines if the level is failed or not.
	public int levelEnemies = 0;
	public int enemiesDefeated = 0; // display enemies defeated in the UI.
	/// <summary>
	/// When false, Score only updates the counter and never ends the level.
	/// </summary>
	public bool checkEnemiesDefeated = false; // checks finish.
	public float winWait = 0; // Check after a delay

	public string Txt_Chapter; // Level chapter --> UI panel
	public string Txt_LvlDescription; // Level Description

	public string[] Starting_Story; // Level panel --> UI
	public string StartPanelText; // From here to the rest take it from below but be carefull this is the starting text
	public string InstructionText; // instruction text

	//inputs
	public static bool C; // starts zoom

	public static bool IsCrouch; // player crouch
	//cars control
	[HideInInspector]
	public bool Check_Car_Speed;

	public string[] Story;
	public string Next_LevelStory; // Level completed --> UI panel

	public static bool Run_; // set run
	public GameObject Fade_Screen; // fade from black
	public static Fade_ Fade_Script; // take fade component from GM
	public bool ActivateObj; // activate after the fad is done
	//
	public static bool GameOver; // get game finished
	public static string LevelFailed_Cause; // Level failed string reason
	//
	public static GameObject ObjectToPick; // get object to pick
	//
	public GameObject MiniMap;

	/// <summary>
	/// Not read or written anywhere in these files.
	/// </summary>
	public static int RatePopUpCounter;
	public static bool DontShowPop;



	/// <summary>
	/// Runs before any Start, so static references such as GM, UC and Fade_Script exist before
	/// other scripts' Start reads them.
	/// </summary>
	private void Awake(){

		// A component asking for its own type returns this instance.
		GM = GetComponent<GameManager>(); // take game manager component
		Current_Player = Player; // take the current player
		Run_ = false; // the player walks
		IsCrouch = false; // the player stands
		GameOver = false; // if the game is over or still running
		AllowMovement = true; // give the player movement
		UC = uicontroller; // take the user interface controller component
		uicontroller.Txt_Task.text = InstructionText; // get instruction text
		uicontroller.Txt_Chapter.text = Txt_Chapter; // get level chapter
		uicontroller.Txt_LvlDescription.text = Txt_LvlDescription; // get level description
		Fade_Script = Fade_Screen.GetComponent<Fade_>(); // get fade component
		// Example: 0 defeated of 5 enemies shows "0 / 5".
		uicontroller.Txt_Score.text = enemiesDefeated.ToString() + " / " + levelEnemies.ToString(); // get enemies defeated vs number of enemies

		FadeFromBlack (uicontroller.FadeImage); // Fade from black
	
	}


	// Use this for initialization
	void Start () {

		TPC = MainCamera.GetComponent <v3rdPersonCamera>();
	
		SF = MainCamera.GetComponent<SmoothFollow> (); // take smooth follow component

		StartCoroutine (LevelStart ()); // show the start panel a second later

		// Forces 1024x576 fullscreen every time a level starts.
		Screen.SetResolution (1024,576, true);
	}

	// Player Truck or Human
	public States CurrentState
	{
		get
		{
			return PlayerState;
		}
		set
		{
			PlayerState = value;
			CheckState();
		}
		
	}
	/// <summary>
	/// Coroutines are started by name on GM, so renaming TopDownToCar or CarToTopDown fails
	/// silently at runtime.
	/// </summary>
	public void CheckState()
	{

		if(CurrentState == States.Human) // if Current Player == Human then call Coroutine Car To Top Down 
		{
			GM.StartCoroutine("CarToTopDown");
		}
		else if(CurrentState == States.Truck) // is Current Player == Truck then call Coroutine Top Down To Car 
		{            
			GM.StartCoroutine("TopDownToCar");
		}
	}
	
	public void Change_Character(){
		StartCoroutine ("Switch_Player");
	}

	/// <summary>
	/// Only a fade out and back in over about two seconds; no objects are swapped here.
	/// </summary>
	IEnumerator Switch_Player() {
		
		FadeToBlack (UC.FadeImage); // Fade to black

		yield return new WaitForSeconds(1f); // wait 1 sec

		FadeFromBlack (UC.FadeImage); // fade from black

		yield return new WaitForSeconds(1f); // wait 1 sec
		
	}

	/// <summary>
	/// TotalHealth must be non-zero; a zero total gives NaN or infinity for fillAmount. Example: 30
	/// of 120 fills 0.25.
	/// </summary>
	public static void UpdateHealthBar(float CurrentHealth, float TotalHealth){ // get the health bar to adjust to the current health
		
		
		UC.Health_Fill_Image.fillAmount = CurrentHealth / TotalHealth;
		
	}

	public static void UpdateCompanionHealthBar(float CurrentHealth, float TotalHealth){ // get the companion health bar to adjust to the current health
		
		
		UC.Companion_Fill_Image.fillAmount = CurrentHealth / TotalHealth;
		
	}

	/// <summary>
	/// Polls the static flags so static code (ReturnFromLock) can end the level without calling an
	/// instance method.
	/// </summary>
	void Update() {
		if (Level_Complete) { // wait then call Level Complete, is complete then set false
			
			StartCoroutine (LevelComplete (0f));
			Level_Complete = false;
		}

		if (Level_Failed) { // wait then cal Level Fail, is failed then set false

			// Empty cause makes LevelFail fall back to LevelFailed_Cause, which the setter of
			// Level_Failed is expected to fill first.
			StartCoroutine (LevelFail (string.Empty));
			Level_Failed = false;
		}
	
	}

	/// <summary>
	/// Completion checks exact equality, so a score that jumps past levelEnemies never triggers the
	/// win.
	/// </summary>
	public void Score(int num) // get number of defeated enemies
	{
		enemiesDefeated += num;
		uicontroller.Txt_Score.text = enemiesDefeated.ToString() + " / " + levelEnemies.ToString();

		// if enemies defeated equal levelEnemies then LevelComplete

		if (checkEnemiesDefeated && enemiesDefeated == levelEnemies)
		{
			callLevelComplete (winWait); 
			 
		} 

	}


	// static UI buttons
	public static void SwitchButton(bool Condition){
		UC.Btn_Switch.SetActive (Condition);
	}

	public static void StealthButton(bool Condition){
		UC.Btn_Stealth.SetActive (Condition);
	}

	public static void Txt_Crouch(bool Condition){
		UC.Txt_Crouch.SetActive (Condition);
	}

	public static void ShackleButton(bool Condition){
		UC.Btn_Shackle.SetActive (Condition);
	}

	public static void Txt_Shackle(bool Condition){
		UC.Txt_Shackle.SetActive (Condition);
	}

	public static void Txt_Sneak(bool Condition){
		UC.Txt_Sneak.SetActive (Condition);
	}

	public static void ChangeFoucs(GameObject Obj){

		UC.FocusPanel.SetActive (true);  // focus panle active
		Obj.transform.parent = UC.FocusPanel.transform; // set the parent of the Object to the Focus panel

	}

	public static void RemoveFocus(GameObject Obj){
		

		AllowMovement = true; // game object move allowed
		UC.FocusPanel.SetActive (false); // focus panel disable
		Obj.transform.parent = UC.TopDownController.transform; // set the object into the original parent
		

	}




	/// <summary>
	/// The 0.1 threshold keeps the exit button hidden while the truck still drifts; the
	/// activeInHierarchy checks avoid calling SetActive every physics step.
	/// </summary>
	void FixedUpdate () { // set smoothly the exit car button in vehicle

		if (Check_Car_Speed) { // if the car speed is 0 or in movement --> the exit button will be disable or enable

			if (Truck.GetComponent<Rigidbody> ().velocity.magnitude <= 0.1f && !UC.Btn_ExitCar.activeInHierarchy) {

				UC.Btn_ExitCar.SetActive (true);

			} else if (Truck.GetComponent<Rigidbody> ().velocity.magnitude > 0.1f && UC.Btn_ExitCar.activeInHierarchy) {

				UC.Btn_ExitCar.SetActive (false);
			}

		}



	}











	public void Change_Task(string task){ // change instruction task

		UC.Txt_Task.text = task;
	}

	public IEnumerator LevelStart(){ // level start with a dely of 1 sec

		yield return new WaitForSeconds(1f);

		UC.Level_Start.SetActive (true);
	}

	public void callLevelComplete(float wait){ // coroutine for Level Complete
		
		StartCoroutine (LevelComplete(wait));
	}
	
	/// <summary>
	/// The fade takes 1s but the wait is 2s, so the screen stays black for a second before the ad
	/// and the panel appear.
	/// </summary>
	public IEnumerator LevelComplete(float wait){ // level complete with a dely of the wait time
		
		yield return new WaitForSeconds (wait);

		GameOver = true;
		// Only the first stick is disabled; a controller with no sticks would throw here.
		UC.TC.sticks[0].DisableGUI();	// disables the control touch
		MiniMap.SetActive(false);	// disables the radar
		FadeToBlack (UC.FadeImage); // Fade to black


		yield return new WaitForSeconds(2f); // wait 2 sec

		// The ad coroutine starts first but its zero wait defers the call at least a frame, so
		// UC.LevelComplete runs before the ad is shown.
		StartCoroutine(LevelCompleteAd());

		UC.LevelComplete ();

	}

	IEnumerator LevelCompleteAd() // loads level complete ad
	{
		yield return new WaitForSeconds(0f);
		Debug.Log ("Level Complete ad");
		
		ConsoliAds.Instance.ShowInterstitial(4);
	}

	public void callLevelFail(string failCause){ // coroutine for Level Fail
		
		StartCoroutine (LevelFail(failCause));
	}
	
	/// <summary>
	/// Unlike LevelComplete there is no initial delay, so failure reacts on the frame it is raised.
	/// </summary>
	public IEnumerator LevelFail(string failCause){ // level fail with string reason
		if (!string.IsNullOrEmpty(failCause)) { // if there is a reason
			
			UC.Txt_Level_Failed.text = failCause; // take it
			
		} else { // if there is no reason

			UC.Txt_Level_Failed.text = LevelFailed_Cause; // use the default reason
		}

		GameOver = true;
		UC.TC.sticks[0].DisableGUI();	// disables the control touch
		MiniMap.SetActive(false);	// disables the radar
		FadeToBlack (UC.FadeImage); // Fad to black


		yield return new WaitForSeconds(2f); // wait 2 sec
		
		StartCoroutine(LevelFailAd());

		UC.LevelFail ();

	}
	IEnumerator LevelFailAd() // loads level fail ad
	{
		yield return new WaitForSeconds(0f);
		Debug.Log ("Level Fail ad");

		ConsoliAds.Instance.ShowInterstitial(5);
	}

	//events

	public IEnumerator TopDownToCar(){ // when the player enter a car, this will get trigger (both coroutines)


		FadeToBlack (UC.FadeImage); // Fade to black


		yield return new WaitForSeconds(1f);

		UC.TC.sticks[0].DisableGUI();
		UC.Btn_EnterCar.SetActive (false); // disable the button enter car
		UC.Btn_ExitCar.SetActive (true); // enable the button exit car

		Player.SetActive (false); // disable player gameObject

		TPC.enabled = false; // disable the 3rd person controller

		SF.enabled = true; // enable smooth follow controller (Used of the car movement)

		SF.target = Truck.transform; // the target for the camera is the truck gameObject now

		// The truck spawns at the player's pose; with the truck inactive its physics does not run
		// until enabled here.
		Truck.transform.position = Player.transform.position; // transfer the player position to the truck position
		Truck.transform.eulerAngles = Player.transform.eulerAngles;// transfer the player rotation to the truck rotation
		Truck.SetActive (true); // enable the truck gameObject

		MiniMap.GetComponent <miniCameraScript>().MiniMapTarget = Truck.transform;
		// Both the truck and player prefabs need a child named "HelpTransform"; otherwise the
		// radar gets null.
		MiniMap.GetComponent <Radar>().helpTransform = Truck.transform.FindChild("HelpTransform");
		
		UC.TopDownController.SetActive (false); // disable the player controller
		UC.VehicleController.SetActive (true); // enable the truck controller

		// Lets FixedUpdate show or hide the exit button by truck speed while driving.
		Check_Car_Speed = true;


		FadeFromBlack (UC.FadeImage); //  fade from black

		yield return new WaitForSeconds(0f);

	}

	public IEnumerator CarToTopDown(){ // when the player exit a car, this will get trigger


		FadeToBlack (UC.FadeImage); // Fad to black


		yield return new WaitForSeconds(1f); // wait 1 sec


		UC.TC.sticks[0].EnableGUI();	// enable control touch
		UC.Btn_EnterCar.SetActive (true);	// enable the button Enter car
		UC.Btn_ExitCar.SetActive (false);	// disable the button Exit car

		// The truck is disabled before its pose is copied; an inactive object's transform is still
		// readable.
		Truck.SetActive (false);			// disable the gameobject of the truck

		Player.transform.position = Truck.transform.position;		// transfer the truck position to the player position
		Player.transform.eulerAngles = Truck.transform.eulerAngles;	// transfer the truck rotation to the player rotation
		Player.SetActive (true);			// enable the player gameobject
		TPC.enabled = true;					// enable the 3rd person controller
		SF.enabled = false;					// disable the smooth follow controller (used for the truck)

		MiniMap.GetComponent <miniCameraScript>().MiniMapTarget = Player.transform;	// make the minimap target on the player
		MiniMap.GetComponent <Radar>().helpTransform = Player.transform.FindChild("HelpTransform");	// radar readjements
		
		UC.TopDownController.SetActive (true);			// enable top down controller
		UC.VehicleController.SetActive (false);			// disable truck controller

		
		Check_Car_Speed = false;


		FadeFromBlack (UC.FadeImage);	// fade from black


		yield return new WaitForSeconds(0f); // wait 0 sec
		
	}	 


	//VFX
	
	// fade to black
	public void FadeToBlack(Image blackScreen){
		
		// Color resets to opaque black while the canvas renderer alpha does the fade;
		// CrossFadeAlpha goes from 0 to 1 over 1 second, ignoring timeScale false so paused time
		// stops it.
		blackScreen.color = Color.black;
		blackScreen.canvasRenderer.SetAlpha(0.0f);
		
		blackScreen.CrossFadeAlpha(1.0f, 1.0f, false);
		
	}
	// fade from black
	void FadeFromBlack(Image blackScreen){
		
		blackScreen.color = Color.black;
		blackScreen.canvasRenderer.SetAlpha(1.0f);
		
		blackScreen.CrossFadeAlpha(0.0f, 1.0f, false);
		
	}

	//

	public static void ReturnFromLock(bool Pass){
		if (Pass) { // If the password was true

			GameObject[] Activate = new GameObject[0];
			GameObject[] DeActivate = new GameObject[0];

			Fade_Script.Fade_Func (Activate, DeActivate);
		} else { // if the user run out of pins

			GameObject[] Activate = new GameObject[0];
			GameObject[] DeActivate = new GameObject[0];

			Fade_Script.Fade_Func (Activate, DeActivate);
			// Cause is set after the flag, but Update reads both on a later frame, so the text is
			// in place.
			Level_Failed = true; // make the level failed
			LevelFailed_Cause = "You are out of pins."; // take a string for what if level failed due this cause

		}

	}

	//

	public void Stealth(){ // trigger the stealt attack

		Current_Player.GetComponent<Attack_System>().Stealth_Attack();  // Activate stealt attack from Attack_System Script

	}

	public void Shackle(){ // trigger shackle attack

		Current_Player.GetComponent<Attack_System>().Shackle_Attack(); // Activate shackle attack from Attack_System Script

	}

	public void Attack(){ // trigger attack

		Current_Player.GetComponent<Attack_System>().Attack();


	}

	public void Switch_Weapon(){ // trigger switch weapon

		// Weapon name "Pistol" swaps to the stun button; any other name must match a sprite name
		// in UC.Weapons or the attack icon stays unchanged.
		string Weapon = Current_Player.GetComponent<Attack_System>().Switch_Weapon();

		if (Weapon == "Pistol") {

			UC.Btn_Attack.SetActive (false);
			UC.Btn_Stun.SetActive (true);


		} else {
			
			UC.Btn_Attack.SetActive (true);
			UC.Btn_Stun.SetActive (false);


		
			for (int i = 0; i < UC.Weapons.Length; i++) {

				if (UC.Weapons[i].name == Weapon) {

					UC.Attack_Image.sprite = UC.Weapons [i];
					break;
				}

			}
		
		}

	}

	public void ActionButton(bool Condition){ // trigger actions
		
		uicontroller.Btn_Action.SetActive (Condition);
		
	}

	/// <summary>
	/// The button shows the sprite of the mode it would switch to: running shows Walk.
	/// </summary>
	public void Run_Toggle(){ // toggle run 


		if (!Run_) { // if not run
			
			UC.Btn_Run.GetComponent<Image>().sprite = UC.Walk; // change sprite to walk sprite

			Run_ = true; 
		} else {
			
			UC.Btn_Run.GetComponent<Image>().sprite = UC.Run; // change sprite to run sprite

			Run_ = false; 
		}

	}

	public void Crouch_Toggle(){ // toggle crouch

		IsCrouch = !IsCrouch; 

	}

	/// <summary>
	/// Only one pickable is tracked; entering a second trigger replaces the first, and leaving
	/// either clears it.
	/// </summary>
	public static void ObjectTrigger(GameObject Pickable, bool Condition){
		if (Condition) {

			ObjectToPick = Pickable;
			UC.Btn_Pick.SetActive(Condition);

		} else {

			ObjectToPick = null;
			UC.Btn_Pick.SetActive(Condition);

		}
	}


	//This is for Hostage carry and drop
	public void pickButton(){ // trigger pick human up

		Player.GetComponent<Attack_System>().CarryHuman();

		uicontroller.Btn_Attack.GetComponent<Button>().interactable = false;
		uicontroller.Btn_Attack.GetComponent<Image>().raycastTarget = false;
		uicontroller.Btn_EnterCar.GetComponent<Button>().interactable = false;
		uicontroller.Btn_EnterCar.GetComponent<Image>().raycastTarget = false;
		uicontroller.Btn_Run.GetComponent<Button>().interactable = false;
		uicontroller.Btn_Run.GetComponent<Image>().raycastTarget = false;
		uicontroller.Btn_Action.GetComponent<Button>().interactable = false;
		uicontroller.Btn_Action.GetComponent<Image>().raycastTarget = false;


	}
	
	public void dropButton(){ // trigger drop human

		Player.GetComponent<Attack_System>().DropHuman();

		uicontroller.Btn_Attack.GetComponent<Button>().interactable = true;
		uicontroller.Btn_Attack.GetComponent<Image>().raycastTarget = true;
		uicontroller.Btn_EnterCar.GetComponent<Button>().interactable = true;
		uicontroller.Btn_EnterCar.GetComponent<Image>().raycastTarget = true;
		uicontroller.Btn_Run.GetComponent<Button>().interactable = true;
		uicontroller.Btn_Run.GetComponent<Image>().raycastTarget = true;
		uicontroller.Btn_Action.GetComponent<Button>().interactable = true;
		uicontroller.Btn_Action.GetComponent<Image>().raycastTarget = true;
		uicontroller.Btn_Drop.SetActive(false);
		
	}


	// UGS
	public CustomEvents GameStartEvent;

}
