/*
 * Pre-fight screen controller: it makes sure the persistent StoreController exists, sets up labels
 * by game mode, mirrors the mute flags into the sound and music toggles, and exposes button
 * handlers that write straight into PlayerSettings or load other scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour {

    private GameObject menuPanel;
    private GameObject TWait, BStart;
    private Toggle toggleSound, toggleMusic;
    private GameObject DiffSelect;
    private GameObject TrainingLabel, ScoreLabel;

	/// <summary>
	/// Done in Awake so the store is in place before any Start method reads StoreController.Data.
	/// </summary>
	void Awake () {
		if (!StoreController.Data) {
			gameObject.AddComponent<StoreController> ();
        }
    }

	// Use this for initialization
	void Start () {

        // GameObject.Find only sees active objects, so every lookup happens before anything is
        // hidden; the menu panel is hidden last for the same reason.
        BStart = GameObject.Find("BStart");
        TWait = GameObject.Find("TWait");
        BStart.SetActive(true);
        TWait.SetActive(false);

        DiffSelect = GameObject.Find("DropDiff");
        TrainingLabel = GameObject.Find("TrainLabel");
        ScoreLabel = GameObject.Find("ScoreLabel");

        DiffSelect.GetComponent<Dropdown>().value = StoreController.Data.PlayerSett.difficult;

        // Mode 0 shows the saved score; any other mode shows the training label and the difficulty
        // picker instead.
        if (StoreController.Data.GameParam.Mode == 0){
            DiffSelect.SetActive(false);
            TrainingLabel.SetActive(false);
            ScoreLabel.SetActive(true);
            ScoreLabel.GetComponent<Text>().text = StoreController.Data.PlayerSett.Scores.ToString();
        } else {
            DiffSelect.SetActive(true);
            TrainingLabel.SetActive(true);
            ScoreLabel.SetActive(false);
        }
            

        menuPanel = GameObject.Find("PanelMenu");
        toggleSound = GameObject.Find("ToggleSound").GetComponent<Toggle>();
        toggleMusic = GameObject.Find("ToggleMusic").GetComponent<Toggle>();

        // A toggle is on when audio is enabled, so it holds the inverse of its Mute flag;
        // ToggleMusic and ToggleSound invert it back.
        toggleMusic.isOn = !StoreController.Data.PlayerSett.MuteMusic;
        toggleSound.isOn = !StoreController.Data.PlayerSett.MuteSound;
        
        menuPanel.SetActive(false);
	}

	void Update () {
	}

    public void StartFight() {
        StoreController.Data.GameParam.PrevScene = "SelectPupsMenu";
        // The wait text replaces the start button while the Game scene loads.
        BStart.SetActive(false);
        TWait.SetActive(true);
        Application.LoadLevel("Game");
    }

    public void ToggleMenu(bool _flg) {
        menuPanel.SetActive(_flg);
    }

    public void ToggleMusic() {
        StoreController.Data.PlayerSett.MuteMusic = !toggleMusic.isOn;
    }

    public void ToggleSound() {
        StoreController.Data.PlayerSett.MuteSound = !toggleSound.isOn;
    }

    public void GoMainMenu() {
        Application.LoadLevel("StartMenu");
    }

    public void ButtonQuit() {
        Application.Quit();
    }

    public void PanelDiff() {
        StoreController.Data.PlayerSett.difficult = DiffSelect.GetComponent<Dropdown>().value;
    }
}
