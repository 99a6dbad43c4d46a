/*
 * Adds nothing to jHit; Ram_AHit, Tiger_AHit and Wolf_AHit derive from it.
 */
using UnityEngine;

public class jAHit : jHit
{
    public jAHit()
    {
    }
}
