/*
 * Rising text label: from Start it moves up one world unit per second for 1.5 seconds, then
 * destroys its game object; SetValue shows the value with a leading minus.
 */
using UnityEngine;

public class HealthFly : MonoBehaviour {

	private float countTime;
	private bool inTime;
	
	void Start () {
		setCount (1.5f);
	}
	
	void Update () {
		if (inTime) {
			countTime -= Time.deltaTime;
			Vector3 _pos = transform.position;
			_pos.y += Time.deltaTime;
			transform.position = _pos;
		}
		
		if (countTime < 0) {countTime = 0; inTime = false; DestroyObject(gameObject); }

	}

	public void SetValue(float _val){
		this.GetComponent<TextMesh> ().text = "-" + _val.ToString ();
	}
	
	private void setCount(float sec){
		countTime = sec;
		inTime = true;
	}

	
}
