/*
 * Temporary text label that stays idle until setCount starts its timer. While the timer runs it
 * shrinks by 0.5 scale units per second in X and Y if isScale is set, and it destroys itself when
 * time runs out.
 */
using UnityEngine;

public class ScaleText : MonoBehaviour {
	
	private float countTime = 0;
	private bool inTime = false;
	public bool isScale;
	
	void Update () {
		if (inTime) {
			countTime -= Time.deltaTime;
			if (isScale){		
				var scaleX = this.transform.localScale.x;
				var scaleY = this.transform.localScale.y;
				scaleX -= 0.5f * Time.deltaTime;
				scaleY -= 0.5f * Time.deltaTime;
				this.transform.localScale = new Vector3(scaleX,scaleY , this.transform.localScale.z);
			}
			
		}
		
		// Example: setCount(1) on a label at scale 1 leaves it at about 0.5 when it is removed.
		if (countTime < 0) {countTime = 0; inTime = false; DestroyObject(gameObject); }
		
	}
	
	public void SetText(string _txt){
		this.GetComponent<TextMesh> ().text = _txt;
	}
	
	public void SetSize(int _size){
		this.GetComponent<TextMesh> ().fontSize = _size;
	}

	public void setCount(float sec){
		countTime = sec;
		inTime = true;
	}
	
	public void SetColor(Color _col){
		this.GetComponent<TextMesh> ().color = _col;
	}
	
}
