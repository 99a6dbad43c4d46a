/*
 * Button handlers for the about screen: three methods open fixed web pages with
 * Application.OpenURL, and GoMainMenu loads the StartMenu scene.
 */
using UnityEngine;

public class AboutController : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GoRALNEVIO()
    {
        Application.OpenURL("http://studio.example/index.php/en/");
    }
    public void GoPlayMarket()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
    public void GoFond()
    {
        Application.OpenURL("https://www.facebook.com/groups/000000000000000/");
    }
    public void GoMainMenu()
    {
        Application.LoadLevel("StartMenu");
    }
}
