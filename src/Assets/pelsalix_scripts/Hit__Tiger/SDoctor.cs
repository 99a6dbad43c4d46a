/*
 * Tiger super hit: 120 damage, no knockback, shock reaction; the Ram, Tiger and Wolf mirror tables
 * also map SDoctor to take_dmg_shock.
 */
using UnityEngine;

public class SDoctor : jSuperHit 
{

	public SDoctor()
    {
        
    }
    public void Awake()
    {
        Name = "SDoctor";
        Trigger = 2;
        Damage = 120;
        AnimName = "super_doctor";
        TargetAnimName = "take_dmg_shock";
        TargetMove = 0f;
        SelfDamage = false;

        Enabled = StoreController.Data.PlayerSett.Tiger_SDoctor;
    }
}
