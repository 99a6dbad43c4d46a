/*
 * Ram super hit: 100 damage, 100 knockback, take_dmg1 reaction, enabled by PlayerSett.Ram_SRam1
 * when Awake runs.
 */
using UnityEngine;

public class SRam1 : jSuperHit {

    public SRam1()
    {
        
    }

    public void Awake()
    {
        Name = "SRam1";
        Trigger = 2;
        Damage = 100;
        AnimName = "super_attack1";
        TargetAnimName = "take_dmg1";
        TargetMove = 100.0f;
        SelfDamage = false;

        Enabled = StoreController.Data.PlayerSett.Ram_SRam1;
    }
}
