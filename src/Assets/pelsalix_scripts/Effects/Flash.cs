/*
 * Destroys its own GameObject about 0.5 s after Start, counting the time down with Time.deltaTime
 * each frame.
 */
using UnityEngine;

public class Flash : MonoBehaviour {
    private float countTime;
    private bool inTime;
	// Use this for initialization
	void Start () {
        setCount(0.5f);
	}
	
	// Update is called once per frame
	void Update () {
        if (inTime)
        {
            countTime = countTime - Time.deltaTime;
        }
        // This fires only once the timer goes below zero, and the object is removed in that frame.
        if (countTime < 0)
        {
            countTime = 0;
            inTime = false;
            GameObject.DestroyObject(gameObject);
        }
	}
    private void setCount(float sec)
    {
        countTime = sec;
        inTime = true;
    }
}
