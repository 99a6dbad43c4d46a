/*
 * Turns vertical drag gestures into carousel steps on PlayerScript. Each drag triggers one step
 * and locks out further steps; the first drag event that arrives while locked starts a 0.25-second
 * coroutine that clears the lock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class PlayerSwipeController : MonoBehaviour, IDragHandler, IBeginDragHandler {

	public PlayerAvatar PlayerScript;
	
	private bool inPause;
	private bool CorutineStarted;
	
	// Use this for initialization
	void Start () {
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
		if (inPause) {
			if(CorutineStarted == false) { StartCoroutine( Pause() ); }
			return;
		}
		
		float y = eventData.delta.y;
		// Negative delta.y, the pointer moving down, steps back; zero or positive steps forward.
		if (y < 0) {
			PlayerScript.PrevClick ();
		} else {
			PlayerScript.NextClick ();
		}
		
		inPause = true;
		
	}

	
	IEnumerator Pause()
	{	
		CorutineStarted = true;
		yield return new WaitForSeconds (0.25f);	
		inPause = false;
		CorutineStarted = false;
	}
}
