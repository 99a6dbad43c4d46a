/*
 * Trigger relay that tells the parent pelsalix_DamageController, through slot 1, whether a
 * CharUnit is inside this collider and which one.
 */
using UnityEngine;

public class FaceTrigger1Controller : MonoBehaviour {

    pelsalix_DamageController dmgController;

    void Start()
    {
        dmgController = GetComponentInParent<pelsalix_DamageController>();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.GetComponent<CharUnit>())
        {
            dmgController.EnemyClosed1 = true;
            dmgController.EnemyClosedItem1 = coll.gameObject.GetComponentInParent<CharUnit>();
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        // Any CharUnit leaving clears the slot, even if another one is still inside.
        if (coll.gameObject.GetComponent<CharUnit>())
        {
            dmgController.EnemyClosed1 = false;
            dmgController.EnemyClosedItem1 = null;
        }
    }
}
