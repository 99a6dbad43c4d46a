/*
 * End-of-fight message: SetText and SetColor style the TextMesh, and ten seconds after Start the
 * object destroys itself and loads the SelectPupsMenu scene.
 */
using UnityEngine;

public class FinalText : MonoBehaviour {
	
	private float countTime;
	private bool inTime;
	
	void Start () {
		setCount (10f);
	}
	

	void Update () {
		if (inTime) {
			countTime -= Time.deltaTime;
		}
		
		if (countTime < 0) { 
			countTime = 0; 
			inTime = false; 
			DestroyObject(gameObject); 
			Application.LoadLevel("SelectPupsMenu");
		}
		
	}
	
	public void SetText(string _txt){
		this.GetComponent<TextMesh> ().text = _txt;
	}
	
	public void SetColor(Color _col){
		this.GetComponent<TextMesh> ().color = _col;
	}
	
	private void setCount(float sec){
		countTime = sec;
		inTime = true;
	}
	
	
}
