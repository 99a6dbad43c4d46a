/*
 * Super hit: 120 damage via super_attack2, no knockback, shock reaction, SelfDamage on, always
 * enabled.
 */
using UnityEngine;

public class SBRosomaha : jSuperHit
{

    public SBRosomaha()
    {
        
    }

    public void Awake()
    {
		Name = "SBRosomaha";
        Trigger = 2;
        Damage = 120;
		AnimName = "super_attack2";
        TargetAnimName = "take_dmg_shock";
        TargetMove = 0f;
        SelfDamage = true;

        Enabled = true;

    }
}
