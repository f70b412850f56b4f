using UnityEngine;

public class PoisitionScript : MonoBehaviour {
	Vector2 sP = Vector2.zero; // Vector2 to store the startPosition of swipe
	Vector2 eP = Vector2.zero; // Vector2 to store the endPosition of swipe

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

	void Awake()
	{
		 
	}

	public BallGenrator bG;
	public ReGeneratePrefab rgb;
	void Start()
	{
		// This replaces any inspector value and needs an object named Ballorigin carrying
		// BallGenrator.
		bG=GameObject.Find("Ballorigin").GetComponent<BallGenrator>();
	}
	// Update is called once per frame
	void Update () 
	{

		// This fires every frame the button is held. Each frame the ray still hits a ball resets
		// the start time, position and ball, so the swipe counts from the last such frame.
		if (Input.GetMouseButton(0)) { //  touchscreen

			RaycastHit hit; //  hit data type which stores what was hit from a raycast 

			Ray Touchvalues = Camera.main.ScreenPointToRay (Input.mousePosition); // Ray to make contact with a touch

			if (Physics.Raycast (Touchvalues, out hit)) {
				//  The below lines check if a gameobject with the names under (string comparing operation) was hit by the ray.
				 if (hit.collider.gameObject.tag == "Ball_black" || hit.collider.gameObject.tag == "Ball_red"
					
				     || hit.collider.gameObject.tag == "Ball_yellow" || hit.collider.gameObject.tag == "Ball_blue") {
					
					dtS = Time.timeSinceLevelLoad; // Time when the collider was hit, i.e. when the ball was touched
					sP = Input.mousePosition; //  Extract the start position of the ball
					currBall = hit.collider.gameObject; // this holds the current ball clicked
					
				}
			}
		}

		if (Input.GetButtonUp ("Fire1")) { // if touch ends, mouse button 0 up
			                                                                                                                  
			dtE = Time.timeSinceLevelLoad; // extract time when user lifts his finger
			eP = Input.mousePosition; // Extract position when user lifts his figure


			Forcex = eP.x - sP.x; // Calculate x of swipe
			Forcey = eP.y - sP.y; // Calculate y of swipe

			dt = dtE - dtS; // Total time of swipe


			if (currBall != null) { // Check if a ball is being swiped

				bG.RepeatBallPrefab();

				// Frees this colour's slot: black 0, yellow 1, blue 2, red 3.
				if (currBall.tag == "Ball_black") 
				{
					bG.emptySlot [0] = true;
				}
				else if(currBall.tag == "Ball_yellow")
				{
					bG.emptySlot [1] = true;
				}
				else if(currBall.tag == "Ball_blue")
				{
					bG.emptySlot [2] = true;
				}
				else if(currBall.tag == "Ball_red")
				{
					bG.emptySlot [3] = true;
				}

				rg = currBall.GetComponent<Rigidbody> ();

				// Before clamping, powerx 200, a 10 px swipe and height 1000 give 200*10*1000/50
				// = 40000.
				totalpowerx = powerx * Forcex * Screen.height / 50; // Calculate Force to be applied on x
				totalpowerx = Mathf.Clamp (totalpowerx, -37f, 37f); // Restricting the x force from -37 to 37, the z force's top
				totalpowery = powery * Forcey * Screen.height / 50; // Calculate Force to be applied on y
				// On a 1000 px screen, a one pixel upward swipe already gives 2000, so it is
				// clamped to 200; downward or zero swipes give 15.
				totalpowery = Mathf.Clamp (totalpowery, 15f, 200f); // Restricting the y force from 15 to 200
				// A zero dt gives infinity, which the clamp turns into 37. With powerz 200, only
				// swipes longer than about 5.4 s fall below 37.
				totalpowerz = powerz * (1f/dt); // Calculate Force to be applied on z
				totalpowerz = Mathf.Clamp (totalpowerz, 1f, 37f); // Restricting the z force from 1 to 37

				// Clears all constraints so the ball can move under the impulse.
				rg.constraints= RigidbodyConstraints.None;
				rg.AddForce (new Vector3 (totalpowerx , totalpowery , totalpowerz), ForceMode.Impulse); // Apply the force to the ball

				// Removed 5 seconds after the throw whether or not it hit anything.
				Destroy (currBall , 5f);// Destroy the thrown ball after 5 seconds
				currBall = null; // Nullify the current ball
			}
		}
	
	}
}
