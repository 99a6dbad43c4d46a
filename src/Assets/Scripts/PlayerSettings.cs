/*
 * Holds one player's saved state as public fields: mute flags, the selected pups, difficulty and
 * score, which pups and super hits are unlocked, perk levels and fight statistics. Reset gives a
 * new player's values, with every number zero, both mutes off, only RAM unlocked, and ram selected
 * against wolf.
 */
using UnityEngine;

[System.Serializable]
public class PlayerSettings {

	public bool MuteMusic;
	public bool MuteSound;

	public string PlayerSelected;
	public string EnemySelected;
	public int PlayerIndexSelected;
	public int EnemyIndexSelected;
	public int difficult;
	public int Scores;

	// Открытые пупсы
	public bool RAM;
	public bool MONKEY;
	public bool WOLF;
	public bool BEAR;
	public bool TIGER;

	// Перки
	public int PrHealth;
	public int PrSpeed;
	public int PrDamage;
	public int PrSuper;
	public int PrCrit;

	// Открытые супер удары
	public bool Ram_SAncestry;
	public bool Ram_SRam1;
	public bool Ram_SSlipping;
	public bool Tiger_SDoctor;
	public bool Tiger_STiger1;
	public bool Wolf_Lighthand;
	public bool Wolf_Rosomaha;

	// Статистика боев
	public int Hits;
	public int Crits;
	public int SuperHits;
	public int AntiSuperHits;
	public int DamageGiven;
	public int DamageTaken;
	public int Losts;

	public void Reset () {
		MuteMusic = false;
		MuteSound = false;

		// Lower-case pup names, the same names the avatar sprites are registered under in
		// Graph/Avatars.
		PlayerSelected = "ram";
		EnemySelected = "wolf";
		PlayerIndexSelected = 0;
		EnemyIndexSelected = 0;
		difficult = 0;
		Scores = 0;

		RAM = true;
		MONKEY = false;
		WOLF = false;
		BEAR = false;
		TIGER = false;

		PrHealth = 0;
		PrSpeed = 0;
		PrDamage = 0;
		PrSuper = 0;
		PrCrit = 0;

		Ram_SAncestry = false;
		Ram_SRam1 = false;
		Ram_SSlipping = false;
		Tiger_SDoctor = false;
		Tiger_STiger1 = false;
		Wolf_Lighthand = false;
		Wolf_Rosomaha = false;

		Hits = 0;
		Crits = 0;
		SuperHits = 0;
		AntiSuperHits = 0;
		DamageGiven = 0;
		DamageTaken = 0;
		Losts = 0;
	}
}
