/*
 * Wolf's hit-reaction tables, with the same entries as Tiger_Mirrors and filled in Start after
 * base.Start creates the defaults. CHit maps to take_dmg_strong, and other normal hits map to
 * take_dmg1. Super hits without an entry, such as Lighthand or SRam1, fall back to
 * take_dmg_strong, while SB hits get take_dmg_fear. All sounds are take_dmg0.
 */
using UnityEngine;

public class Wolf_Mirrors : jMirrors
{
	public Wolf_Mirrors()
    {
        
    }

    private void Start()
    {
        // This must run first, because DefaultMirror and DefaultSuperMirror are unset until it
        // does.
        base.Start();

        DefaultMirror.HitName = "Hit";
        DefaultMirror.AnimName = "take_dmg1";
        DefaultMirror.Sound = Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip;

        DefaultSuperMirror.HitName = "SuperHit";
        DefaultSuperMirror.AnimName = "take_dmg_strong";
        DefaultSuperMirror.Sound = Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip;

        Mirrors = new jTakeDamage[]{
            new jTakeDamage("CHit", "take_dmg_strong", Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip)
        };

        SuperMirrors = new jTakeDamage[]{
            new jTakeDamage("SDoctor", "take_dmg_shock", Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip),
            new jTakeDamage("Rosomaha","take_dmg1",  Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip),

			new jTakeDamage("SBRam1","take_dmg_fear", Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip),
			new jTakeDamage("SBBear1","take_dmg_fear", Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip),
			new jTakeDamage("SBMonkey1","take_dmg_fear",  Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip),
			new jTakeDamage("SBTiger1","take_dmg_fear", Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip),
			new jTakeDamage("SBLighthand","take_dmg_fear", Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip),
			new jTakeDamage("SBRosomaha","take_dmg_fear",  Resources.Load("Sound/Damages/take_dmg0", typeof(AudioClip)) as AudioClip)
        };

        // Here count ends at 1 and s_count at 8.
        count = Mirrors.Length;
        s_count = SuperMirrors.Length;
    }
}
