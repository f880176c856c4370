using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Holds scene UI references and handles button callbacks; pause uses Time.timeScale.
/// </summary>
public class UIController : MonoBehaviour {

	public GameManager GM; // get Game Manger controller

	[Header("Game Panels")] // buttons to activate Game Panels
	public GameObject Level_Start;
	public GameObject Level_Complete;
	public GameObject Level_Fail;
	public GameObject Level_Load;
	public GameObject Level_Pause;
	public GameObject Level_Last_Panel;

	[Header("Buttons")]
	public GameObject Btn_Pause;
	public GameObject Btn_EnterCar;
	public GameObject Btn_ExitCar;
	public GameObject Btn_Stealth;
	public GameObject Btn_Shackle;
	public GameObject Btn_Crouch;
	public GameObject Btn_Run;
	public GameObject Btn_Attack;
	public GameObject Btn_Stun;
	public GameObject Btn_Switch;
	public GameObject Btn_Pick;
	public GameObject Btn_Carry;
	public GameObject Btn_Drop;
	public GameObject Btn_Action;

	[Header("Sprites")]
	public Sprite Crouch;
	public Sprite Stand;
	public Sprite Run;
	public Sprite Walk;
	public Sprite[] Weapons;

	[Header("Texts")]
	public Text Txt_Level_Failed;
	public Text Txt_Task;
	public Text Txt_Chapter;
	public Text Txt_LvlDescription;
	public Text Txt_NextLvl;
	public Text Txt_Score;

	[Header("Images")]
	public Image Health_Fill_Image;
	public Image Companion_Fill_Image;
	public Image FadeImage;
	public Image Attack_Image;
	public Image Stun_Fill_Image;

	[Header("Prompts")]
	public GameObject Txt_Crouch;
	public GameObject Txt_Sneak;
	public GameObject Txt_Shackle;

	[Header("Random")]
	public TouchController TC; // Touch controller component, send to level fail and level complete
	public GameObject Dialogues;
	public GameObject InGame;
	public Image DistanceCalculator;

	public GameObject FocusPanel;

	public GameObject TopDownController;
	public GameObject VehicleController;

	public GameObject timer;
	public Text timerText;

	public SteeringWheel SW;



	private bool LerpCharge;

	private float _timeStartedLerping;
	private float _startFill = 0.1f;
	private float _endFill = 1.0f;
	private float timeTakenDuringLerp = 5f;//The number of seconds the bar will lerp for





	void FixedUpdate()
	{
		if (LerpCharge)
		{
			//From 0 (Nothing has passed) to 1 (Lerping Complete)
			float _timeSinceStarted = Time.time - _timeStartedLerping;
			// Example: 2.5s after pressing, 2.5 / 5 = 0.5 gives fill 0.55 between 0.1 and 1.0;
			// Mathf.Lerp clamps past 1.
			float _percentageComplete = _timeSinceStarted / timeTakenDuringLerp;

			//Perform the Lerp
			Stun_Fill_Image.fillAmount = Mathf.Lerp(_startFill, _endFill, _percentageComplete);

			//If the Lerp is done then stop it
			if (_percentageComplete >= 1) 
			{
				Btn_Stun.GetComponent<Button>().interactable = true;
				Stun_Fill_Image.gameObject.SetActive(false);
				LerpCharge = false;
			}
		}
	}
	public void LevelComplete(){ // Level Complete Function

		// Unlock only advances when this scene's build index equals the saved count, so replaying
		// older levels never unlocks; the cap stops increments at 8.
		if (PlayerPrefs.GetInt ("LevelsUnlocked", 1) == SceneManager.GetActiveScene ().buildIndex && PlayerPrefs.GetInt ("LevelsUnlocked", 1) < 8) { // If the level you played is unlocked after this one then increment the level

			PlayerPrefs.SetInt("LevelsUnlocked", SceneManager.GetActiveScene ().buildIndex + 1);

		}


		// Build index 10 is treated as the last level.
		if (SceneManager.GetActiveScene ().buildIndex == 10) { // If you are in the Last level then call last level function
			Level_Last_Panel.SetActive (true);


		} else { // Else show level complete function


			Level_Complete.SetActive (true);

		}



	}

	public void LevelFail(){ // Level fail function
	
		Level_Fail.SetActive (true);

	}


	public void Btn_LevelStart(){


		StartCoroutine("Co_LevelStart");
	

	}

	public IEnumerator Co_LevelStart(){ // Level start function, the goal of this to turn on and or off the loegical buttons 






		Level_Start.transform.FindChild ("Panel_Anim").gameObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation();
		yield return new WaitForSeconds (1f);


		if (GM.Story.Length > 0) {
			
			Dialogues.SetActive (true);
	
		} 

		Level_Start.SetActive (false);


	}



	public void Btn_Resume(){ // Resume button function


		GameManager.AllowMovement = true;

		if(GM.MiniMap != null){
			GM.MiniMap.SetActive(true);
		}

		Level_Pause.transform.FindChild("Panel_Anim").gameObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		// Timescale is restored before the coroutine so its 1s WaitForSeconds can elapse.
		Time.timeScale = 1f;
		StartCoroutine ("_Btn_Resume");



	}

	IEnumerator _Btn_Resume() { // End of the animation or the ending of the transition -Same for the Rest-

		TC.sticks[0].EnableGUI();
		InGame.SetActive (true);

		yield return new WaitForSeconds(1f);

		Btn_Pause.SetActive (true);


		Level_Pause.SetActive (false);
	}


	public void _Btn_Pause(){ // Play pause transtion




		GameManager.AllowMovement = false;

		if(GM.MiniMap != null){
			GM.MiniMap.SetActive(false);
		}

		TC.sticks[0].DisableGUI();
		InGame.SetActive (false);

		Btn_Pause.SetActive (false);
		// With timeScale 0, WaitForSeconds in other coroutines stalls until resume; the ad
		// coroutine's zero wait still completes.
		Time.timeScale = 0f;

		StartCoroutine(levelPauseAd());

		Level_Pause.SetActive (true);



	
	}

	IEnumerator levelPauseAd() // loads level pause ad
	{
		yield return new WaitForSeconds(0f);
		Debug.Log ("Level Pause ad");
		
		ConsoliAds.Instance.ShowInterstitial (3);
	}

	public void Btn_Restart(){ // Restart the level and load it by its name


		Time.timeScale = 1f;
		// Restart must reset timeScale, since it could be called from the paused panel.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);

	}

	public void Btn_Next(){ // Go to the menu scene

		Time.timeScale = 1f;
		Level_Load.SetActive (true); // turn on the loading panel scene animation

		StartCoroutine ("_Btn_Next_Co"); // Animation

	}

	IEnumerator _Btn_Next_Co(){ // this is the next button

		Txt_NextLvl.text = string.Empty;
		string Text = GM.Next_LevelStory;

		// Types the story one character per 0.05s; a 40-character text takes 2s.
		foreach (char A in Text) {

			Txt_NextLvl.text += A;
			yield return new WaitForSeconds (0.05f);

		}

		yield return new WaitForSeconds (1f);


		// Reparenting under this object puts the fade image last among its children so it draws
		// over them.
		FadeImage.transform.parent = null; // by default resets the parent
		FadeImage.transform.parent = gameObject.transform; // you have to be the child for the fade

		GM.FadeToBlack (FadeImage); // fades into black
		yield return new WaitForSeconds (0f);

		GameManager.MenuScreen = "LevelSelect";
		SceneManager.LoadScene (0); // load levels

	}

	public void Btn_LevelSelect(){ // Go to level select


		GameManager.MenuScreen = "LevelSelect";
		SceneManager.LoadScene ("1-Menu");

	}

	public void Btn_MainMenu(){ // Go to menu

		Time.timeScale = 1f;
		GameManager.MenuScreen = "MainMenu";
		SceneManager.LoadScene ("1-Menu");

	}




	//events

	public void TopToCar(){ // turn to car commands

		GM.StartCoroutine("TopDownToCar");

	}
	
	public void CarToTop(){ // turn to human commands
		
		GM.StartCoroutine("CarToTopDown");
		
	}


	public void AllowMovement(bool Condition){	// allow disallow


		GameManager.AllowMovement = Condition;

	}

	public void RemoveFoucus(GameObject Obj){ // remove focus from the object




		if (FocusPanel.activeInHierarchy) {



			GameManager.RemoveFocus (Obj);



		}

	}



	public void Switch_Weapon(){ // switch commands

		GM.Switch_Weapon ();

	}

	public void ChangeCharacter(){ // change between human and car commands

		GM.Change_Character ();

	}


	public void Run_Toggle(){ // run commands

		GM.Run_Toggle();

	}

	public void Crouch_Toggle(){ // crouch commands

		GM.Crouch_Toggle();




		// Only toggles when the current sprite is one of the two; any other sprite leaves the icon
		// as is.
		if (Btn_Crouch.GetComponent<Image> ().sprite == Crouch) { // change between crouch and stand

			Btn_Crouch.GetComponent<Image> ().sprite = Stand;

		} else if (Btn_Crouch.GetComponent<Image> ().sprite == Stand) {

			Btn_Crouch.GetComponent<Image> ().sprite = Crouch;

		}
			
	}

	//Buttons

	public void _Btn_Switch(){ // Switch the weapons commands

		GM.Switch_Weapon();

	}

	public void _Btn_Shackle(){ // shackle commands

		GM.Shackle();

	}
	
	public void _Btn_Stealth(){ // stealth commands

		GM.Stealth();

	}
	
	public void _Btn_Attack(){ // attack commands

		GM.Attack();
	}

	public void _Btn_StunAttack(){ // Stun attack commands

		Btn_Stun.GetComponent<Button>().interactable = false;
		Stun_Fill_Image.gameObject.SetActive(true);
		// Starts the 5s recharge that FixedUpdate drives and that re-enables the stun button at
		// the end.
		_timeStartedLerping = Time.time;

		LerpCharge = true;
		GM.Attack();
	}

	public void _Btn_Pick(){ // Pick commands
		if (GameManager.ObjectToPick != null) {

			GameManager.ObjectToPick.GetComponent<Pick_Trigger>().Object_Picked();
			Btn_Pick.SetActive(false);

		}
	}

	public void _Btn_Carry() {// carry commands
		GM.pickButton();
		Btn_Carry.SetActive (false);
		Btn_Drop.SetActive (true);
	}

	public void _Btn_DropHuman() { // Drop commands


		GM.dropButton();
		Btn_Drop.SetActive (false);


	}

}
