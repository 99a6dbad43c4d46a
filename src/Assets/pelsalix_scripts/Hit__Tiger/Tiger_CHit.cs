/*
 * Tiger's C hit, with the same values as Ram_CHit: Trigger 2, 30 damage, 30 knockback.
 */
using UnityEngine;

public class Tiger_CHit : jCHit
{
    public Tiger_CHit()
    {
        Name = "CHit";
        Trigger = 2;
        Damage = 30;
        AnimName = "head_attack1";
        TargetAnimName = "take_dmg1";
        TargetMove = 30.0f;
        SelfDamage = false;
    }
}
