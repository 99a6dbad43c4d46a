/*
 * Tiger's A hit, with the same values as Ram_AHit: Trigger 1, 10 damage, 10 knockback.
 */
using UnityEngine;

public class Tiger_AHit : jAHit {

    public Tiger_AHit()
    {
        Name = "AHit";
        Trigger = 1;
        Damage = 10;
        AnimName = "hand_attack1";
        TargetAnimName = "take_dmg1";
        TargetMove = 10.0f;
        SelfDamage = false;
    }
}
