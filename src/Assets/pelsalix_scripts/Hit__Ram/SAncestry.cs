/*
 * Ram super hit set in Awake: 100 damage and 100 knockback, enabled only if
 * PlayerSett.Ram_SAncestry is true.
 */
using UnityEngine;

public class SAncestry : jSuperHit
{

    public SAncestry()
    {
        
    }

    public void Awake()
    {
        Name = "SAncestry";
        Trigger = 2;
        Damage = 100;
        AnimName = "super_ancestry";
        TargetMove = 100.0f;
        SelfDamage = false;

        Enabled = StoreController.Data.PlayerSett.Ram_SAncestry;

    }
}
