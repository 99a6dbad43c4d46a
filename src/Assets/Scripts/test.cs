/*
 * Saves and loads a PlayersListTst in test.dat under the persistent data path; AddPlayer reads two
 * input fields and logs the index returned by SetPlayer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class test : MonoBehaviour {

	public PlayersListTst PList;

	void Start () {
		PList = new  PlayersListTst();
	}

	public void Save() {

		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/test.dat");
		bf.Serialize (file, PList);
		file.Close ();
	}

	public void Load() {
		
		// Load does nothing when the file is missing; otherwise the stream is checked by
		// SaveDataBinder as it is read.
		if (File.Exists (Application.persistentDataPath + "/test.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			FileStream file = File.Open (Application.persistentDataPath + "/test.dat", FileMode.Open);
			PList = (PlayersListTst)bf.Deserialize (file);
			file.Close ();
		}
	}

	public void AddPlayer () {

		string sname = GameObject.Find ("InputField").GetComponent<InputField>().text;
		string sacc = GameObject.Find ("InputField2").GetComponent<InputField>().text;

		print ("num=" + PList.SetPlayer (sname, sacc));

	}
}
