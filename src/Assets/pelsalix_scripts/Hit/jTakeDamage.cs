/*
 * One hit reaction: the hit name it answers to, the animation to play and the sound.
 */
using UnityEngine;


public class jTakeDamage : MonoBehaviour
{
    public string HitName;
    public string AnimName;
    public AudioClip Sound;

    public jTakeDamage()
    {

    }

    public jTakeDamage(string _hitName, string _animName, AudioClip _sound)
    {
        HitName = _hitName;
        AnimName = _animName;
        Sound = _sound;
    }
}
