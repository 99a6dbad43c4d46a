/*
 * Wolf super hit named Lighthand, the key the mirror tables use; 100 damage and 100 knockback,
 * enabled by PlayerSett.Wolf_Lighthand.
 */
using UnityEngine;


public class SLighthand : jSuperHit
{
    public SLighthand()
    {
        
    }

    public void Awake()
    {
        Name = "Lighthand";
        Trigger = 2;
        Damage = 100;
        AnimName = "super_attack1";
        TargetAnimName = "take_dmg1";
        TargetMove = 100.0f;
        SelfDamage = false;

        Enabled = StoreController.Data.PlayerSett.Wolf_Lighthand;
    }
}
