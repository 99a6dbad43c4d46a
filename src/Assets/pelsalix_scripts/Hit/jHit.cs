using UnityEngine;

public class jHit : MonoBehaviour 
{
    /// <summary>
    /// The Mirrors reaction tables use these same names as lookup keys, so a rename breaks the
    /// match.
    /// </summary>
    public string Name;
    public int Trigger;              /* Триггер срабатывания :
                                      * 1 - происходит сразу после старта метода с анимацией атаки
                                      * 2 - происходит после конца анимации
                                      */
    public float Damage;            // Величина урона
    public string AnimName;         // Проигрываемая анимация атаки
    public string TargetAnimName;   // Проигрываемая анимация получения урона
    public float TargetMove;        // Величина отбрасывания при получении удара
    public bool SelfDamage;

    public AudioClip HitSound;

    public jHit()
    {

    }

    /// <summary>
    /// Used for combo steps built in code. Leaving out _selfDamage gives false.
    /// </summary>
    public jHit(string _name, int _trigger, float _damage, string _animName, string _trgAnimName, float _trgMove, bool _selfDamage = false)
    {
        Name = _name;
        Trigger = _trigger;
        Damage = _damage;
        AnimName = _animName;
        TargetAnimName = _trgAnimName;
        TargetMove = _trgMove;
        SelfDamage = _selfDamage;
    }
}
