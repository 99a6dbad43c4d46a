/*
 * Wolf super hit named Rosomaha, which matches the mirror key; 120 damage, no knockback, enabled
 * by PlayerSett.Wolf_Rosomaha in Awake.
 */
using UnityEngine;

public class SRosomaha : jSuperHit 
{

    public SRosomaha()
    {
        
    }

    public void Awake()
    {
        Name = "Rosomaha";
        Trigger = 2;
        Damage = 120;
        AnimName = "rosomaha";
        TargetAnimName = "take_dmg1";
        TargetMove = 0f;
        SelfDamage = false;

        Enabled = StoreController.Data.PlayerSett.Wolf_Rosomaha;

    }
}
