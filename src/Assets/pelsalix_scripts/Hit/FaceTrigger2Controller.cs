/*
 * Trigger relay that tells the parent pelsalix_DamageController, through slot 2, whether a
 * CharUnit is inside this collider and which one.
 */
using UnityEngine;

public class FaceTrigger2Controller : MonoBehaviour 
{
    pelsalix_DamageController dmgController;

    // Use this for initialization
    void Start()
    {
        dmgController = GetComponentInParent<pelsalix_DamageController>();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.GetComponent<CharUnit>())
        {
            dmgController.EnemyClosed2 = true;
            dmgController.EnemyClosedItem2 = coll.gameObject.GetComponentInParent<CharUnit>();
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        // Any CharUnit leaving clears slot 2, even if another one is still inside.
        if (coll.gameObject.GetComponent<CharUnit>())
        {
            dmgController.EnemyClosed2 = false;
            dmgController.EnemyClosedItem2 = null;
        }
    }
}
