/*
 * Turns a vertical drag into one PrevClick or NextClick call on EnemyScript, by the sign of the
 * drag delta. Further drag events are then ignored until a 0.25-second Pause coroutine clears
 * inPause, or a new drag begins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class EnemySwipeController : MonoBehaviour, IDragHandler, IBeginDragHandler {

	public	PlayerAvatar EnemyScript;

	private bool inPause;
	private bool CorutineStarted;

	void Start () 
	{
		inPause = false;
		CorutineStarted = false;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		inPause = false;
		CorutineStarted = false;
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (inPause == true)
		{
			if (CorutineStarted == false)
				StartCoroutine(Pause());
			return;
		}

		float y = eventData.delta.y;		// <0 - prev | >0 - next
		if (y < 0) EnemyScript.PrevClick(); else EnemyScript.NextClick();

		inPause = true;
	}

	IEnumerator Pause()
	{
		CorutineStarted = true;
		yield return new WaitForSeconds(0.25f);
		inPause = false;
		CorutineStarted = false;
	}
}
