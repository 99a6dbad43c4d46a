/*
 * Ram's three-step combo A, A, B. Hits pairs with each letter by index and deals 10, 25, then 40
 * damage, with 40 knockback on the last hit.
 */
using UnityEngine;

public class Ram_Banch2 : jBanch 
{
	// Use this for initialization
	public Ram_Banch2 () 
    {
        Enabled = true;
        Completed = false;
        Banch = new string[]{"A","A","B"};
        Size = Banch.Length;
        Hits = new jHit[] {
            new jHit("Ram_banch2_1", 1, 10, "hand_attack1", "take_dmg1", 10.0f, false),
			new jHit("Ram_banch2_2", 2, 25, "hand_attack1", "take_dmg1", 5.0f, false),
            new jHit("Ram_banch2_3", 2, 40, "leg_attack1", "take_dmg1", 40.0f, false)
        };
	}
}
