/*
 * Super hit set in Awake: 100 damage, no knockback, shock reaction, SelfDamage on, always enabled.
 */
using UnityEngine;

public class SBLighthand : jSuperHit 
{

    public SBLighthand()
    {
        
    }

    public void Awake()
    {
        Name = "SBLighthand";
        Trigger = 2;
        Damage = 100;
        AnimName = "super_attack1";
        TargetAnimName = "take_dmg_shock";
        TargetMove = 0f;
        SelfDamage = true;

        Enabled = true;

    }
}
