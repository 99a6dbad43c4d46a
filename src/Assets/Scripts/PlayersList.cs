/*
 * Serializable roster of player names with a parallel list of accounts; the constructor seeds a
 * default entry, and SetPlayer selects an existing name or appends a new one.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayersList {

	public int CurrentPlayerNum;
	public string CurrentPlayer = "Player";
	public string CurrentAccount = string.Empty;

	public List<string> Names;
	public List<string> Accounts;

	public PlayersList () {
		Names = new  List<string> ();
		Accounts = new List<string> ();
		Names.Add (CurrentPlayer);
		Accounts.Add(CurrentAccount);		
	}

	public int SetPlayer (string _player, string _acc="") {

		// Lookup is by exact name. For an existing name its stored account is kept and the _acc
		// argument is ignored.
		int poz = Names.IndexOf (_player);
		if (poz == -1) {
			Names.Add (_player);
			Accounts.Add (_acc);
			CurrentPlayerNum = Names.Count-1;
			CurrentPlayer = _player;
			CurrentAccount = _acc;
			return CurrentPlayerNum;
		}else{
			CurrentPlayer = Names[poz];
			CurrentAccount = Accounts [poz];
			CurrentPlayerNum = poz;
			return poz;
		}
	}

}
