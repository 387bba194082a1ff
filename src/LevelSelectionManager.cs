/*
 * Drives a level-select menu. It switches between a mode chooser and three level lists (circuit,
 * objective, survival), shows lock or unlock images for each level from flags stored in
 * PlayerPrefs, and starts asynchronous scene loads. Update reads every flag again each frame, so a
 * value written elsewhere appears on the next frame without any refresh call. Every level button
 * ends in LoadLevelAsyn, which keeps the returned AsyncOperation in loading_obj; Update then
 * writes its percentage into LoadingText until the operation reports done. Escape and the shop and
 * in-app buttons share one Once flag, so only the first of them starts a load.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectionManager : MonoBehaviour {


	//Slection Modes
	public GameObject 
		GameMode,
		CircuitMode,
		ObjectiveMode,
		SurvivalMode,
		LoadingMode;
	

	///Locks And Unlocks of Circuit MODE///
	public GameObject

		//Locks_Imgs

			cir_2_LockImg,
		    cir_3_LockImg,
		    cir_4_LockImg,
		    cir_5_LockImg,
	        cir_6_LockImg,
	        cir_7_LockImg,
		    cir_8_LockImg,
		    cir_9_LockImg,
		    cir_10_LockImg,

	    //UnLocks_Imgs
		
		    cir_2_UnLockImg,
	        cir_3_UnLockImg,
	        cir_4_UnLockImg,
	        cir_5_UnLockImg,
	        cir_6_UnLockImg,
	        cir_7_UnLockImg,
            cir_8_UnLockImg,
	        cir_9_UnLockImg,
	        cir_10_UnLockImg;


	///Locks And Unlocks of Survival MODE///
	public GameObject
	//Locks_Imgs

			sur_2_LockImg,
		    sur_3_LockImg,
		    sur_4_LockImg,
		    sur_5_LockImg,
	        sur_6_LockImg,
	        sur_7_LockImg,
		    sur_8_LockImg,
		    sur_9_LockImg,
		    sur_10_LockImg,

	    //UnLocks_Imgs
		
		    sur_2_UnLockImg,
	        sur_3_UnLockImg,
	        sur_4_UnLockImg,
	        sur_5_UnLockImg,
	        sur_6_UnLockImg,
	        sur_7_UnLockImg,
            sur_8_UnLockImg,
	        sur_9_UnLockImg,
	        sur_10_UnLockImg;


	///Locks And Unlocks of OBJECTIVE MODE///
public GameObject
	//Locks_Imgs

			obj_2_LockImg,
		    obj_3_LockImg,
		    obj_4_LockImg,
		    obj_5_LockImg,
	        obj_6_LockImg,
	        obj_7_LockImg,
		    obj_8_LockImg,

	    //UnLocks_Imgs
		
		    obj_2_UnLockImg,
	        obj_3_UnLockImg,
	        obj_4_UnLockImg,
	        obj_5_UnLockImg,
	        obj_6_UnLockImg,
	        obj_7_UnLockImg,
            obj_8_UnLockImg;

	///Loading System////
	AsyncOperation loading_obj;
	/// <summary>
	/// Receives the load percentage from Update while loading_obj holds an unfinished operation.
	/// </summary>
	public Text LoadingText;
	/// <summary>
	/// Switched on by LoadLevelAsyn whenever any load starts; this class never switches it off.
	/// </summary>
	public GameObject LoadingObjects;

	//others
	bool Once = false;
	/// <summary>
	/// While false, Escape leads to LoadShopScene; this class itself never sets it to true.
	/// </summary>
	bool DisableBack = false;

	/// <summary>
	/// Swapped with ObjectButton each frame by Update according to the ObjectiveMode pref.
	/// </summary>
	public GameObject ObjectiveLockImg;
	public GameObject ObjectButton;

	/// <summary>
	/// Swapped with survivalButton each frame by Update according to the SurvivalMode pref.
	/// </summary>
	public GameObject survivalLockImg;
	public GameObject survivalButton;

	/// <summary>
	/// Only turns the mode chooser on; the level lists and LoadingMode keep whatever active state
	/// the scene was saved with.
	/// </summary>
	void Start(){
		///Enaable Game mode///
		GameMode.SetActive (true);
		// Time.timeScale carries over between scene loads, so a scene left paused at 0 would
		// otherwise freeze time-based effects in this menu.
		Time.timeScale = 1.0f;
	}

	//UPDATES...............

	void Update () {

		////CIRCUIT MODE UNLOCK/LOCK IMAGE SYSTEM////

		if (PlayerPrefs.GetInt ("IS_LEVEL2_LOCKED", 0) == 0) {
			// A stored 0, or a missing key through the default of 0, shows the lock image; a
			// stored 1 shows the unlock image; any other value matches neither branch and leaves
			// both images as they were. Circuit levels 3 to 10 repeat this rule with their own
			// keys, and no level 1 pair exists.
			cir_2_LockImg.SetActive (true);
			cir_2_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL2_LOCKED", 0) == 1) {
			cir_2_LockImg.SetActive (false);
			cir_2_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL3_LOCKED", 0) == 0) {
			cir_3_LockImg.SetActive (true);
			cir_3_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL3_LOCKED", 0) == 1) {
			cir_3_LockImg.SetActive (false);
			cir_3_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL4_LOCKED", 0) == 0) {
			cir_4_LockImg.SetActive (true);
			cir_4_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL4_LOCKED", 0) == 1) {
			cir_4_LockImg.SetActive (false);
			cir_4_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL5_LOCKED", 0) == 0) {
			cir_5_LockImg.SetActive (true);
			cir_5_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL5_LOCKED", 0) == 1) {
			cir_5_LockImg.SetActive (false);
			cir_5_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL6_LOCKED", 0) == 0) {
			cir_6_LockImg.SetActive (true);
			cir_6_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL6_LOCKED", 0) == 1) {
			cir_6_LockImg.SetActive (false);
			cir_6_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL7_LOCKED", 0) == 0) {
			cir_7_LockImg.SetActive (true);
			cir_7_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL7_LOCKED", 0) == 1) {
			cir_7_LockImg.SetActive (false);
			cir_7_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL8_LOCKED", 0) == 0) {
			cir_8_LockImg.SetActive (true);
			cir_8_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL8_LOCKED", 0) == 1) {
			cir_8_LockImg.SetActive (false);
			cir_8_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL9_LOCKED", 0) == 0) {
			cir_9_LockImg.SetActive (true);
			cir_9_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL9_LOCKED", 0) == 1) {
			cir_9_LockImg.SetActive (false);
			cir_9_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_LEVEL10_LOCKED", 0) == 0) {
			cir_10_LockImg.SetActive (true);
			cir_10_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_LEVEL10_LOCKED", 0) == 1) {
			cir_10_LockImg.SetActive (false);
			cir_10_UnLockImg.SetActive (true);



			/// END Circuit Lock///////
		}





		////SURVIVAL MODE UNLOCK/LOCK IMAGE SYSTEM////

		if (PlayerPrefs.GetInt ("IS_SURVIVAL2_LOCKED", 0) == 0) {
			// Survival levels 2 to 10 follow the same 0/1 rule as the circuit list, but read
			// IS_SURVIVALn_LOCKED keys, so unlocking a circuit level does not change these images.
			sur_2_LockImg.SetActive (true);
			sur_2_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL2_LOCKED", 0) == 1) {
			sur_2_LockImg.SetActive (false);
			sur_2_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL3_LOCKED", 0) == 0) {
			sur_3_LockImg.SetActive (true);
			sur_3_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL3_LOCKED", 0) == 1) {
			sur_3_LockImg.SetActive (false);
			sur_3_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL4_LOCKED", 0) == 0) {
			sur_4_LockImg.SetActive (true);
			sur_4_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL4_LOCKED", 0) == 1) {
			sur_4_LockImg.SetActive (false);
			sur_4_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL5_LOCKED", 0) == 0) {
			sur_5_LockImg.SetActive (true);
			sur_5_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL5_LOCKED", 0) == 1) {
			sur_5_LockImg.SetActive (false);
			sur_5_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL6_LOCKED", 0) == 0) {
			sur_6_LockImg.SetActive (true);
			sur_6_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL6_LOCKED", 0) == 1) {
			sur_6_LockImg.SetActive (false);
			sur_6_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL7_LOCKED", 0) == 0) {
			sur_7_LockImg.SetActive (true);
			sur_7_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL7_LOCKED", 0) == 1) {
			sur_7_LockImg.SetActive (false);
			sur_7_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL8_LOCKED", 0) == 0) {
			sur_8_LockImg.SetActive (true);
			sur_8_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL8_LOCKED", 0) == 1) {
			sur_8_LockImg.SetActive (false);
			sur_8_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL9_LOCKED", 0) == 0) {
			sur_9_LockImg.SetActive (true);
			sur_9_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL9_LOCKED", 0) == 1) {
			sur_9_LockImg.SetActive (false);
			sur_9_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("IS_SURVIVAL10_LOCKED", 0) == 0) {
			sur_10_LockImg.SetActive (true);
			sur_10_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("IS_SURVIVAL10_LOCKED", 0) == 1) {
			sur_10_LockImg.SetActive (false);
			sur_10_UnLockImg.SetActive (true);
		}
		/// END Survival Lock///////


		////SURVIVAL MODE LOCK IMAGE

		if (PlayerPrefs.GetInt ("SurvivalMode", 0) == 1) {
			// This whole-mode gate uses a plain else, so any value other than 1, not only 0, hides
			// the survival button behind its lock image.
			survivalLockImg.SetActive (false);
			survivalButton.SetActive (true);
		} else {
			survivalLockImg.SetActive (true);
			survivalButton.SetActive (false);
		}



		////OBJECTIVE MODE UNLOCK/LOCK IMAGE SYSTEM////

	if (PlayerPrefs.GetInt ("Objective2_Lock", 0) == 0) {
			// Objective levels stop at 8 and read Objective<n>_Lock keys, a different naming
			// scheme from the other two lists, so the exact spelling has to match the code that
			// writes these prefs.
			obj_2_LockImg.SetActive (true);
			obj_2_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Objective2_Lock", 0) == 1) {
			obj_2_LockImg.SetActive (false);
			obj_2_UnLockImg.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Objective3_Lock", 0) == 0) {
			obj_3_LockImg.SetActive (true);
			obj_3_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Objective3_Lock", 0) == 1) {
			// The two SetActive calls run in the opposite order here, but both finish within the
			// same frame, so the visible result matches the other blocks.
			obj_3_UnLockImg.SetActive (true);
							obj_3_LockImg.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Objective4_Lock", 0) == 0) {
			obj_4_LockImg.SetActive (true);
			obj_4_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Objective4_Lock", 0) == 1) {
			obj_4_UnLockImg.SetActive (true);
							obj_4_LockImg.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Objective5_Lock", 0) == 0) {
			obj_5_LockImg.SetActive (true);
			obj_5_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Objective5_Lock", 0) == 1) {
			obj_5_UnLockImg.SetActive (true);
							obj_5_LockImg.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Objective6_Lock", 0) == 0) {
			obj_6_LockImg.SetActive (true);
			obj_6_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Objective6_Lock", 0) == 1) {
			obj_6_UnLockImg.SetActive (true);
							obj_6_LockImg.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Objective7_Lock", 0) == 0) {
			obj_7_LockImg.SetActive (true);
			obj_7_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Objective7_Lock", 0) == 1) {
			obj_7_UnLockImg.SetActive (true);
							obj_7_LockImg.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Objective8_Lock", 0) == 0) {
			obj_8_LockImg.SetActive (true);
			obj_8_UnLockImg.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Objective8_Lock", 0) == 1) {
			obj_8_UnLockImg.SetActive (true);
							obj_8_LockImg.SetActive (false);
		}

		/// END Objective Lock///////



	////OBJECTIVE MODE LOCK IMAGE///

		if (PlayerPrefs.GetInt ("ObjectiveMode", 0) == 1) {
			// Same if/else gate as survival mode: only a stored 1 reveals ObjectButton.
			ObjectiveLockImg.SetActive (false);
			ObjectButton.SetActive (true);
		} else {
			ObjectiveLockImg.SetActive (true);
			ObjectButton.SetActive (false);
		}


		///////Back Esc

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape goes through LoadShopScene, so once the Once flag is set it does nothing.
			if (!DisableBack) {
				LoadShopScene();
			}
		}




		///LOADING TEXTS////
		if (loading_obj != null) {
			if (!loading_obj.isDone) {
				// Progress runs from 0 to 1 and the cast drops the fraction: at 0.456 the text
				// becomes 45%. Once isDone is true, the reference is dropped and the last text
				// stays on screen.
				LoadingText.text = "" + (int)(100 * loading_obj.progress) + "%";
			} else
				loading_obj = null;
		}
	}

	/// 1)METHODS: SELECTION MODES ACTIVATORS////
	public void ModeSelection()
	{
		// Returns to the mode chooser; LoadingMode is left in whatever state an Active*Mode call
		// put it.
		CircuitMode.SetActive(false);
		ObjectiveMode.SetActive (false);
		SurvivalMode.SetActive (false);
		GameMode.SetActive (true);
	}

	public void ActiveCirMode(){
		// Each Active*Mode method turns LoadingMode on together with its own list, and hides the
		// other two lists and the chooser.
		LoadingMode.SetActive (true);
		CircuitMode.SetActive(true);
		ObjectiveMode.SetActive (false);
		SurvivalMode.SetActive (false);
		GameMode.SetActive (false);
	}


	public void ActiveObjMode(){
		LoadingMode.SetActive (true);
		CircuitMode.SetActive(false);
		ObjectiveMode.SetActive (true);
		SurvivalMode.SetActive (false);
		GameMode.SetActive (false);
	}


	public void ActiveSurMode(){
		LoadingMode.SetActive (true);
		CircuitMode.SetActive(false);
		ObjectiveMode.SetActive (false);
		SurvivalMode.SetActive (true);
		GameMode.SetActive (false);
	}





	//2)Circuit Method:Load Levels
	public void LoadLevelAsyn(string name){

		// Overwrites any earlier operation in loading_obj, so the percentage text follows only the
		// latest request. The name must match a scene included in the build.
		loading_obj = Application.LoadLevelAsync (name);
		// Reveals the loading overlay as soon as the load is requested.
		LoadingObjects.active = true;
	}
	public void LoadScene1()
	{
		// Circuit buttons map one to one: LoadSceneN loads the scene named levelN, and
		// LoadTutorialScene is a separate entry.
		LoadLevelAsyn ("level1");
	}
	public void LoadTutorialScene()
	{
		LoadLevelAsyn ("TutorialScene");
	}

	public void LoadScene2()
	{
		LoadLevelAsyn ("level2");
	}

	public void LoadScene3()
	{
		LoadLevelAsyn ("level3");
	}

	public void LoadScene4()
	{
		LoadLevelAsyn ("level4");
	}

	public void LoadScene5()
	{
		LoadLevelAsyn ("level5");
	}

	public void LoadScene6()
	{
		LoadLevelAsyn ("level6");
	}

	public void LoadScene7()
	{
		LoadLevelAsyn ("level7");
	}

	public void LoadScene8()
	{
		LoadLevelAsyn ("level8");
	}

	public void LoadScene9()
	{
		LoadLevelAsyn ("level9");
	}

	public void LoadScene10()
	{
		LoadLevelAsyn ("level10");

	}
	//Objective MODE LEVELS 
	public void ObjScene1(){
		// ObjSceneN loads the scene named Objective Mode N, spaces included.
		LoadLevelAsyn ("Objective Mode 1");
	}
	public void ObjScene2()
	{
		LoadLevelAsyn ("Objective Mode 2");
	}

	public void ObjScene3()
	{
		LoadLevelAsyn ("Objective Mode 3");
	}

	public void ObjScene4()
	{
		LoadLevelAsyn ("Objective Mode 4");
	}

	public void ObjScene5()
	{
		LoadLevelAsyn ("Objective Mode 5");
	}

	public void ObjScene6()
	{
		LoadLevelAsyn ("Objective Mode 6");
	}

	public void ObjScene7()
	{
		LoadLevelAsyn ("Objective Mode 7");
	}

	public void ObjScene8()
	{
		LoadLevelAsyn ("Objective Mode 8");

	}

	//Survival MODE LEVELS
	public void SurScene1(){
		// Survival numbering is offset by five: SurSceneN loads level(N+5)Survival, so SurScene1
		// gives level6Survival and SurScene10 gives level15Survival.
		LoadLevelAsyn ("level6Survival");
	}
	public void SurScene2()
	{
		LoadLevelAsyn ("level7Survival");
	}

	public void SurScene3()
	{
		LoadLevelAsyn ("level8Survival");
	}

	public void SurScene4()
	{
		LoadLevelAsyn ("level9Survival");
	}

	public void SurScene5()
	{
		LoadLevelAsyn ("level10Survival");
	}

	public void SurScene6()
	{
		LoadLevelAsyn ("level11Survival");
	}

	public void SurScene7()
	{
		LoadLevelAsyn ("level12Survival");
	}

	public void SurScene8()
	{
		LoadLevelAsyn ("level13Survival");
	}

	public void SurScene9()
	{
		LoadLevelAsyn ("level14Survival");
	}

	public void SurScene10()
	{
		LoadLevelAsyn ("level15Survival");

	}


	public void LoadShopScene()
	{
		// Once starts false and is only ever set to true, so after the first shop or in-app load
		// begins, both methods and Escape do nothing for the rest of this scene's life. Level
		// buttons do not check it.
		if (!Once) {
			// Set before the load call, so a held Escape or repeated presses on later frames
			// cannot start a second scene load.
			Once = true;
		LoadLevelAsyn ("Shop");
		}
	}

	public void LoadInAppScene()
	{
		if (!Once) {
			Once = true;
		// Shares the Once flag with LoadShopScene, so whichever of the two runs first blocks the
		// other.
		LoadLevelAsyn ("BundleInAppScene");
		}
	}
}
