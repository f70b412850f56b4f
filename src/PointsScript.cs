using UnityEngine;

public class PointsScript: MonoBehaviour {
	float totalpowery = 40f; // A cache of the current power calculation

	public Rigidbody rb;
	// Use this for initialization

	void Start() {

		
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// VelocityChange ignores mass, so each call adds 40 units/s upward at once.
	/// </summary>
	public void addTimeForce() {
		rb.AddForce(new Vector3(0,totalpowery,0), ForceMode.VelocityChange);
	}
}
