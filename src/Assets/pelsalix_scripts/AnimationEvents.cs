using UnityEngine;

public class AnimationEvents : MonoBehaviour 
{
    public void Attack_AnimStop()
    {
               CharUnit Unit_ = GetComponent<CharUnit>();
               Unit_.Attack_AnimStop();
    }
    public void Damage_AnimStop()
    {
               CharUnit Unit_ = GetComponent<CharUnit>();
               Unit_.Damage_AnimStop();
    }
    public void Do_Attack_Damage()
    {
               CharUnit Unit_ = GetComponent<CharUnit>();
               Unit_.Damage_AnimStop();
    }
}
