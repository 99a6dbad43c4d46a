/*
 * Tiger's B hit, with the same values as Ram_BHit: Trigger 2, 20 damage, 20 knockback.
 */
using UnityEngine;

public class Tiger_BHit : jBHit
{

    public Tiger_BHit()
    {
        Name = "BHit";
        Trigger = 2;
        Damage = 20;
        AnimName = "leg_attack1";
        TargetAnimName = "take_dmg1";
        TargetMove = 20.0f;
        SelfDamage = false;
    }
}
