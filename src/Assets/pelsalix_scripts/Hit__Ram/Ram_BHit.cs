/*
 * Ram's B hit: Trigger 2, 20 damage, 20 knockback, and the target plays take_dmg1.
 */
using UnityEngine;

public class Ram_BHit : jBHit {

    public Ram_BHit()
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
