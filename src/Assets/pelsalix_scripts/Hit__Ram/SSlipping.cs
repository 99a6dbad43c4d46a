/*
 * Ram super hit: 100 damage and 100 knockback, with TargetAnimName not assigned here; enabled by
 * PlayerSett.Ram_SSlipping in Awake.
 */
using UnityEngine;

public class SSlipping : jSuperHit
{
    public SSlipping()
    {
        
    }

    public void Awake()
    {
        Name = "SSlipping";
        Trigger = 2;
        Damage = 100;
        AnimName = "super_slipping";
        TargetMove = 100.0f;
        SelfDamage = false;

        Enabled = StoreController.Data.PlayerSett.Ram_SSlipping;
    }
}
