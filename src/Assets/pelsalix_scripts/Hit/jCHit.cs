/*
 * Adds nothing to jHit; Ram_CHit, Tiger_CHit and Wolf_CHit derive from it.
 */
using UnityEngine;

public class jCHit : jHit
{
    public jCHit()
    {
    }
}
