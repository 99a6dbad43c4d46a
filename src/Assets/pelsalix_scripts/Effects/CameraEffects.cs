/*
 * Shakes the camera vertically in three timed phases after StartEf. Update moves to the next step
 * only when the current timer has run out. Step 1 moves up for 0.05 s, step 2 moves down for 0.10
 * s, and step 3 moves up for 0.05 s, each at 3 units per second, so the net offset is roughly
 * zero. When step 3 expires, the camera snaps to (0, 0, -10) and the effect stops.
 */
using UnityEngine;

public class CameraEffects : MonoBehaviour {

    private float countTime;
    private bool inTime;
    private bool animate = false;
    private int step = -1;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
    {
        if (animate)
        {
            if (!inTime && step == 0)
            {
                // setCount sets inTime, so the later step checks in this frame are skipped and the
                // new phase starts moving in this same frame.
                step = step + 1;
                setCount(0.05f);
            }
            if (!inTime && step == 1)
            {
                step = step + 1;
                setCount(0.10f);
            }
            if (!inTime && step == 2)
            {
                step = step + 1;
                setCount(0.05f);
            }
            if (!inTime && step == 3)
            {
                step = -1;
                animate = false;
                transform.position = new Vector3(0, 0, -10);
            }
                
        }
        if (inTime)
        {
            if (animate)
            {
                if (step == 1 || step == 3)
                {
                    Vector3 pos = transform.position;
                    pos.y = pos.y + 3*Time.deltaTime;
                    transform.position = pos;
                }
                if (step == 2)
                {
                    Vector3 pos = transform.position;
                    pos.y = pos.y - 3 * Time.deltaTime;
                    transform.position = pos;
                }

            }
        countTime = countTime - Time.deltaTime;
        }
        if (countTime < 0)
        {
            countTime = 0;
            inTime = false;
        }
	}
    public void StartEf()
    {
        animate = true;
        step = 0;
    }
    private void setCount(float sec)
    {
        countTime = sec;
        inTime = true;
    }
}
