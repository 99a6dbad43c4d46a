/*
 * Relays animation events to the CharUnit on the same GameObject; each call fails without that
 * component.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour 
{
    public void Attack_AnimStop()
    {
        GetComponent<CharUnit>().Attack_AnimStop();
    }
    public void Damage_AnimStop()
    {
        GetComponent<CharUnit>().Damage_AnimStop();
    }
    public void Do_Attack_Damage()
    {
        GetComponent<CharUnit>().Damage_AnimStop();
    }
}
