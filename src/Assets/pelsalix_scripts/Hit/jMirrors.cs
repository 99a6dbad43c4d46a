/*
 * Maps an incoming hit name to the jTakeDamage reaction a fighter plays, with separate tables for
 * normal hits and super hits. Start creates the two defaults, and subclasses fill the tables after
 * calling it.
 */
using UnityEngine;


public class jMirrors : MonoBehaviour
{
    public jTakeDamage[] Mirrors;
    public jTakeDamage[] SuperMirrors;
    protected int count;
    protected int s_count;

    public jTakeDamage DefaultSuperMirror;
    public jTakeDamage DefaultMirror;

    public jMirrors()
    {
        
    }

    public void Start()
    {
        DefaultMirror = new jTakeDamage();
        DefaultSuperMirror = new jTakeDamage();
    }

    public jTakeDamage GetMirror(string _name = null)
    {
        jTakeDamage result = DefaultMirror;
        
        if(_name == null)
            return result;
        
        // Linear search where the first exact match wins; an unknown name returns DefaultMirror,
        // and Mirrors must be set before any non-null lookup.
        foreach(jTakeDamage item in Mirrors)
        {
            if(item.HitName == _name)
                return item;
        }
        return result;
    }

    public jTakeDamage GetSuperMirror(string _name = null)
    {
        jTakeDamage result = DefaultSuperMirror;

        if (_name == null)
            return result;

        foreach (jTakeDamage item in SuperMirrors)
        {
            if (item.HitName == _name)
                return item;
        }
        return result;
    }
}
