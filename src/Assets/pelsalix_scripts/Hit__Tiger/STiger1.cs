/*
 * Tiger super hit: 100 damage and 100 knockback, enabled by PlayerSett.Tiger_STiger1, which is
 * read once in Awake.
 */
using UnityEngine;

public class STiger1 : jSuperHit {

	public STiger1()
    {
        
    }

    public void Awake()
    {
        Name = "STiger1";
        Trigger = 2;
        Damage = 100;
        AnimName = "super_attack1";
        TargetAnimName = "take_dmg1";
        TargetMove = 100.0f;
        SelfDamage = false;

        Enabled = StoreController.Data.PlayerSett.Tiger_STiger1;
    }
}
