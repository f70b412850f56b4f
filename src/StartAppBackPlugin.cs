/*
 * Loads a StartApp ad at start, and on Escape quits the app unless the StartApp back handler
 * returns true.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartAppWrapper.loadAd();
	}

	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (StartAppWrapper.onBackPressed (this.gameObject.name)){

			}
			else{
				exit ();
			}
		}
	}

	private void exit(){
		
		Application.Quit();

	}
}
