/*
 * A jHit with an Enabled flag, which each super hit sets in Awake.
 */
using UnityEngine;

public class jSuperHit : jHit
{
    public bool Enabled;

}
