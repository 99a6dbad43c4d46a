/*
 * Start menu controller: Awake makes sure a StoreController exists, resets the time scale and
 * shows the current player's name; the public button handlers switch scenes or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainObject : MonoBehaviour {

	string playerName;
	int playerDiff;

	void Awake () {
		// AddComponent runs StoreController.Awake at once, so Data is set before LoadSettings
		// reads it below.
		if (!StoreController.Data) {
			gameObject.AddComponent<StoreController> ();	
        }
        // Resets time to normal speed whatever scale the previous scene left behind.
        Time.timeScale = 1;
			
		LoadSettings ();
       
	}
	
	void LoadSettings () {
        playerName = StoreController.Data.PList.CurrentPlayer;

        GameObject.Find ("InputName").GetComponent<InputField>().text = playerName; 
		GameObject.Find ("BName_label").GetComponent<Text>().text = playerName;
		
	}

	// Update is called once per frame
	void Update () {
	}
	
	//---------------------- Buttons -----------------------------------
	
	public void ButtonQuit(){
		Application.Quit ();
	}

	public void GoAbout(){
		Application.LoadLevel("About");
	}

	public void GoHelp(){
		Application.LoadLevel("Help");	
	}
	
	public void StartFight(){
		Application.LoadLevel("PromotionScreen");
	}

	public void StartTrain(){		
		StoreController.Data.GameParam.PrevScene = "StartMenu";		
		StoreController.Data.GameParam.Mode = 1;		
		Application.LoadLevel("SelectPupsMenu");
	}
}
