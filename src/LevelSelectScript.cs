/*
 * Drives a level-select screen. On start it hides the loading panel, matches the loaded scene name
 * against World1 up to WorldN, and removes lock overlays for levels that PlayerPrefs marks as
 * unlocked. Button handlers load level scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectScript : MonoBehaviour {
	public GameObject loading;
	int worldIndex;
	int levelIndex;
	public static float lev;
	
	
	
	public static bool checklevel = true;

	void Start () {
		loading.SetActive(false);
		//for levels select
		for (int i = 1; i <= LockLevel.worlds; i++)
				{
			// The scene name must be exactly "World" plus the number; for example, World2 sets
			// worldIndex to 2.
			if (Application.loadedLevelName == "World" + i)
					{
				worldIndex = i;
				CheckLockedLevels();
			}
		}	
	}
	
	// Update is called once per frame
	void Update (){
	}
	
	public void Selectlevel(string worldLevel){
		// Resets timeScale to 1 so the loaded level runs at normal speed whatever value was set
		// before.
		Time.timeScale = 1;
		loading.SetActive (true);
		Application.LoadLevel("Level" + worldLevel);
		checklevel = false;
		PlayerPrefs.SetString ("PlayLevel", worldLevel);
	}
	
	void CheckLockedLevels(){
		
		for (int i = 1; i <LockLevel.levels ; i++){
			levelIndex = i + 1;
			// Keys take the form Level<world>:<level>; for world 1 and i = 1 this gives
			// "Level1:2", and a stored 1 hides LockedLevel2.
			if (PlayerPrefs.GetInt("Level" + worldIndex.ToString() + ":" + levelIndex.ToString()) == 1){
				GameObject.Find("LockedLevel" + (i+1)).active = false;
				Debug.Log("Unlocked");
			}
		}
	}

	public void OnClickMission1(){
		Application.LoadLevel ("Level1.1");
	}
	
	public void OnClickMission2(){
		Application.LoadLevel ("Level1.2");
	}
	
	public void OnClickMission3(){
		Application.LoadLevel ("Level1.3");
	}
	
	public void OnClickMission4(){
		Application.LoadLevel ("Level1.4");
	}
	
	public void OnClickMission5(){
		Application.LoadLevel ("Level1.5");
	}
	
	public void OnClickMission6(){
		Application.LoadLevel ("Level1.6");

	}

	public void OnHomeClick(){
		Application.LoadLevel ("NewMainMenu");
	}
}
