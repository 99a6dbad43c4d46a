/*
 * Adds nothing to jHit; Ram_BHit, Tiger_BHit and Wolf_BHit derive from it.
 */
using UnityEngine;

public class jBHit : jHit
{
    public jBHit()
    {
    }
}
