/*
 * Super hit set in Awake: 100 damage, no knockback, shock reaction, SelfDamage on, always enabled.
 */
using UnityEngine;

public class SBTiger1 : jSuperHit 
{

	public SBTiger1()
    {
        
    }

    public void Awake()
    {
        Name = "SBTiger1";
        Trigger = 2;
        Damage = 100;
        AnimName = "super_attack1";
        TargetAnimName = "take_dmg_shock";
        TargetMove = 0f;
        SelfDamage = true;

        Enabled = true;

    }
}
