using UnityEngine;

public class ClockWiseRotate : MonoBehaviour {

	private float yRotation=100;
	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {
		// Rotation stops outside Game even when timeScale is 1.
		if (GUIManager.Instance.currentState == GUIManager.MainStates.Game) {
			transform.Rotate (new Vector3 (0, yRotation * Time.deltaTime, 0));
		}
	}
}
