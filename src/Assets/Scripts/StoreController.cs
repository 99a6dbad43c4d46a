/*
 * Persistent data hub that survives scene loads and is reached through the static Data property.
 * Awake creates default settings, roster and game parameters, then replaces the roster and the
 * current player's settings with saved files when they exist. On quit both are written back, with
 * settings stored in a file named by the player index.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class StoreController : MonoBehaviour {

	public static StoreController Data { get; set; }


	public PlayerSettings PlayerSett;
	public PlayersList PList;
	public GameParams GameParam;

	public void Awake () {

		DontDestroyOnLoad (this);
		// Each new instance overwrites Data, so callers add this component only when Data is
		// unset.
		Data = this;

		PlayerSett = new PlayerSettings ();
		PList = new  PlayersList ();
		GameParam = new GameParams ();

		// Order matters: the roster is loaded first because LoadSettings picks its file by
		// PList.CurrentPlayerNum.
		GetPlayers ();
		LoadSettings ();
	}

	void OnApplicationQuit () {
        PutPlayers ();
		SaveSettings ();
		Destroy(this);
	}
	
	public void SaveSettings(){
		int player_num = PList.CurrentPlayerNum;
		
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/" + player_num.ToString() + "playerSettings.dat");

		bf.Serialize (file, PlayerSett);
		file.Close ();
	}

    public void LoadSettings() {
        PlayerSett.Reset();

        int player_num = PList.CurrentPlayerNum;
        if (File.Exists (Application.persistentDataPath + "/" + player_num.ToString() + "playerSettings.dat")) {
            BinaryFormatter bf = new BinaryFormatter ();
            bf.Binder = new SaveDataBinder ();
			FileStream file = File.Open (Application.persistentDataPath + "/" + player_num.ToString() + "playerSettings.dat", FileMode.Open);
			PlayerSett  = (PlayerSettings)bf.Deserialize (file);
			file.Close ();
		}
	}

	public void GetPlayers () {

		if (File.Exists (Application.persistentDataPath + "/playersList.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			FileStream file = File.Open (Application.persistentDataPath + "/playersList.dat", FileMode.Open);
			PList = (PlayersList)bf.Deserialize (file);
			file.Close ();
		}
	}

	public void PutPlayers () {
		BinaryFormatter bf = new BinaryFormatter ();
        FileStream file = File.Create(Application.persistentDataPath + "/playersList.dat");
		bf.Serialize (file, PList);
		file.Close ();
	}

	/// <summary>
	/// Switching player also loads that player's settings; the previous player's settings are not
	/// saved by this call.
	/// </summary>
	public void SetPlayer (string _player, string _account="") {
		PList.SetPlayer ( _player, _account);
		LoadSettings ();
	}

}
