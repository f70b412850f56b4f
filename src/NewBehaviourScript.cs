using UnityEngine;
using System.Collections;

public class NewBehaviourScript : MonoBehaviour {
	Vector2 sP = Vector2.zero; // Vector2 to store the startPosition of swipe
	Vector2 eP = Vector2.zero; // Vector2 to store the endPosition of swipe

	public GameObject Ball_redprefab;
	public GameObject Ball_blueprefab;
	public GameObject Ball_blackprefab;
	public GameObject Ball_yellowprefab;
	bool check;
	private Rigidbody rg; // Rigidbody variable
	private float Forcex; // Variable to hold the swipe distance on x
	private float Forcey; // Variable to hold the swipe distance on y
	private float dtS; // Variable used to hold swipe start time
	private float dtE; // Variable used to hold swipe end time
	private float dt; // The total time of swipe, calculated as dtE - dtS

	public float powerx = 200f; // Arbitrary power for the x swipe
	public float powery = 100f; // Arbitrary power for the y swipe
	public float powerz = 200f; // Arbitrary power for the timing of swipe

	float totalpowerx = 200f; // A cache of the current power calculation
	float totalpowery = 100f; // A cache of the current power calculation
	float totalpowerz = 200f; // A cache of the current power calculation

	private GameObject currBall; // The currently selected ball 

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {


		// Only the press frame records start time, position and ball, so the swipe is measured
		// from the first touch.
		if (Input.GetMouseButtonDown(0)) { //  touchscreen

			RaycastHit hit; //  hit data type which stores what was hit from a raycast 

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); // Ray to make contact with a touch

			if (Physics.Raycast (ray, out hit)) {
				//  The below lines check if a gameobject with the names under (string comparing operation) was hit by the ray.
				 if (hit.collider.gameObject.tag == "Ball_red"
					
				     || hit.collider.gameObject.tag == "Ball_blue" ||  hit.collider.gameObject.tag == "Ball_black" || hit.collider.gameObject.tag == "Ball_yellow") {
					
					dtS = Time.timeSinceLevelLoad; // Time when the collider was hit, i.e. when the ball was touched
					sP = Input.mousePosition; //  Extract the start position of the ball
					currBall = hit.collider.gameObject; // this holds the current ball clicked
				}
			}
		}

		// If no ball was picked on the press frame, a release only updates the swipe fields.
		if (Input.GetButtonUp ("Fire1")) { // if touch ends, mouse button 0 up
			
			dtE = Time.timeSinceLevelLoad; // extract time when user lifts his finger
			eP = Input.mousePosition; // Extract position when user lifts his figure


			Forcex = eP.x - sP.x; // Calculate x of swipe
			Forcey = eP.y - sP.y; // Calculate y of swipe

			dt = dtE - dtS; // Total time of swipe

			if (currBall != null) { // Check if a ball is being swiped

				rg = currBall.GetComponent<Rigidbody> ();

				totalpowerx = powerx * Forcex * Screen.height / 50; // Calculate Force to be applied on x
				totalpowerx = Mathf.Clamp (totalpowerx, -37f, 37f); // Restricting the x force from -37 to 37, the z force's top
				totalpowery = powery * Forcey * Screen.height / 50; // Calculate Force to be applied on y
				totalpowery = Mathf.Clamp (totalpowery, 15f, 200f); // Restricting the y force from 15 to 200
				// A zero dt becomes infinity and clamps to 37. With powerz 200, any swipe under
				// about 5.4 s gives 37; for example, 0.25 s gives 800 before clamping.
				totalpowerz = powerz * (1f/dt); // Calculate Force to be applied on z
				totalpowerz = Mathf.Clamp (totalpowerz, 1f, 37f); // Restricting the z force from 1 to 37

				rg.AddForce (new Vector3 (totalpowerx , totalpowery , totalpowerz), ForceMode.Impulse); // Apply the force to the ball




				// Each colour starts its own coroutine, which spawns a fresh ball of that colour
				// here one second after the throw.
				if (currBall.tag == "Ball_blue") {
					
					// Coroutines are started by name, so renaming delay1 to delay4 breaks these
					// calls without a compile error.
					StartCoroutine ("delay4");
				} else if (currBall.tag == "Ball_red") {
					
					StartCoroutine ("delay1");
				} else if (currBall.tag == "Ball_yellow") {
					
					StartCoroutine ("delay2");
				} else if (currBall.tag == "Ball_black") {
					
					StartCoroutine ("delay3");
				}
				// Cleared so a later release without a new pick throws nothing.
				currBall = null; // Nullify the current ball
			}
		}
	
	}

	/// <summary>
	/// Runs after a red throw and spawns at this object's position and rotation.
	/// </summary>
	IEnumerator delay1() {
		Debug.Log ("delay1 called");
		yield return new WaitForSeconds (1f);
		Instantiate (Ball_redprefab, transform.position, transform.rotation);
	}

	IEnumerator delay2() {
		Debug.Log ("delay2 called");
		yield return new WaitForSeconds (1f);
		Instantiate (Ball_yellowprefab, transform.position, transform.rotation);
	}

	IEnumerator delay3()
	{
		Debug.Log ("delay3 called");
		yield return new WaitForSeconds (1f);
		Instantiate (Ball_blackprefab, transform.position, transform.rotation);
	}

	IEnumerator delay4()
	{
		Debug.Log ("delay4 called");
		yield return new WaitForSeconds (1f);
		Instantiate (Ball_blueprefab, transform.position, transform.rotation);
	}

}
