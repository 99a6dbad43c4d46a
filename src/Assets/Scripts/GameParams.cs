/*
 * Plain holder, not a component, for session-wide game settings: the current mode, the scene to
 * return to, a score constant, and one fixed base perk set per fighter, all filled in by the
 * constructor.
 */
using UnityEngine;

public class GameParams {
	
	/// <summary>
	/// Set to 0 here and to 1 by the training entry on the start menu; the pre-fight screen treats
	/// 0 as the scored mode and any other value as training.
	/// </summary>
	public int Mode;
	public string PrevScene = string.Empty;
    public int PointPesScore = 5000;

    // Наборы параметров базовых перков
    public struct PerkSet {
        public int Health;
        public int Speed;
        public int Damage;
        public int Super;
        public int Crit;
        public float HitPause;
    };

    public PerkSet MonkeySet;
    public PerkSet WolfSet;
    public PerkSet BearSet;
    public PerkSet TigerSet;
    public PerkSet RamSet;

    public GameParams () {

		Mode = 0;
		PrevScene = string.Empty;

        MonkeySet = new PerkSet();
        WolfSet = new PerkSet();
        BearSet = new PerkSet();
        TigerSet = new PerkSet();
        RamSet = new PerkSet();

        MonkeySet.Health = 3;
        MonkeySet.Speed = 3;
        MonkeySet.Damage = 2;
        MonkeySet.Super = 2;
        MonkeySet.Crit = 2;
        MonkeySet.HitPause = 1f;

        WolfSet.Health = 4;
        WolfSet.Speed = 3;
        WolfSet.Damage = 3;
        WolfSet.Super = 1;
        WolfSet.Crit = 3;
        WolfSet.HitPause = 0.8f;

        BearSet.Health = 8;
        BearSet.Speed = 2;
        BearSet.Damage = 5;
        BearSet.Super = 3;
        BearSet.Crit = 3;
        BearSet.HitPause = 1f;

        TigerSet.Health = 5;
        TigerSet.Speed = 5;
        TigerSet.Damage = 5;
        TigerSet.Super = 3;
        TigerSet.Crit = 4;
        TigerSet.HitPause = 0.6f;

        RamSet.Health = 6;
        RamSet.Speed = 6;
        RamSet.Damage = 6;
        RamSet.Super = 2;
        RamSet.Crit = 2;
        RamSet.HitPause = 0.4f;

    }

}
