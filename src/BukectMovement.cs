using UnityEngine;

public class BukectMovement : MonoBehaviour {

	// Use this for initialization
	float moveSpeed=8.5f;
	float movespeed2 = 9f;
	float movespeed3 = 10f;
	float spawnTime;
	void Start ()
	{
		// Read once at spawn, so each bucket keeps the speed band it was created in for its whole
		// life; counted from the start of the current game.
		spawnTime = Time.timeSinceLevelLoad - GUIManager.Instance.gameStartTime;
		Debug.Log ("Start time" + spawnTime);
    }

	void Update ()
	{
		if (GUIManager.Instance.currentState == GUIManager.MainStates.Game) 
		{
			// Under 60 seconds into the game the speed is 8.5, under 150 it is 9, and after
			// that 10; a bucket spawned at 100 seconds moves at 9 units per second.
			if (spawnTime < 60)
			{
				transform.Translate (new Vector3 (-1, 0, 0) * moveSpeed * Time.deltaTime);
				if (gameObject.tag == "Bukect_red" || gameObject.tag == "Bukect_black" || gameObject.tag == "Bukect_yellow" || gameObject.tag == "Bukect_blue")
				{
					// Destroy with a delay is called every frame; the object is removed once the
					// first timer runs out, 12 seconds after the first moving frame here.
					Destroy (gameObject, 12f); //duration
				}
			}
			else if (spawnTime < 150) 
			{
				transform.Translate (new Vector3 (-1, 0, 0) * movespeed2 * Time.deltaTime);
				if (gameObject.tag == "Bukect_red" || gameObject.tag == "Bukect_black" || gameObject.tag == "Bukect_yellow" || gameObject.tag == "Bukect_blue") 
				{
					// Shorter life for the faster band, so buckets are cleared sooner as speed
					// goes up.
					Destroy (gameObject, 8f); //duration
				}
			} 
			else if (spawnTime >= 150) 
			{
				transform.Translate (new Vector3 (-1, 0, 0) * movespeed3 * Time.deltaTime);
				if (gameObject.tag == "Bukect_red" || gameObject.tag == "Bukect_black" || gameObject.tag == "Bukect_yellow" || gameObject.tag == "Bukect_blue") 
				{
					Destroy (gameObject, 8f); //duration
				}
			}
		}
	}
}
