/*
 * Ram's four-step combo A, B, C, A. Hits holds one jHit per letter in the same order, with damage
 * rising 10, 25, 40, 50, and the last hit knocks back 50.
 */
using UnityEngine;

public class Ram_Banch1 : jBanch 
{
	// Use this for initialization
	public Ram_Banch1 () 
    {
        Enabled = true;
        Completed = false;
        Banch = new string[]{"A","B","C", "A"};
        Size = Banch.Length;
        Hits = new jHit[] {
            new jHit("Ram_banch1_1", 1, 10, "hand_attack1", "take_dmg1", 10.0f, false),
			new jHit("Ram_banch1_2", 2, 25, "leg_attack1", "take_dmg1", 5.0f, false),
            new jHit("Ram_banch1_3", 2, 40, "head_attack1", "take_dmg1", 5.0f, false),
            new jHit("Ram_banch1_4", 1, 50, "hand_attack1", "take_dmg1", 50.0f, false)
        };
	}
}
