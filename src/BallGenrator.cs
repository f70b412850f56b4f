/*
 * Spawns balls into four fixed slots one second after each request, only while the game state is
 * Game. Each slot flagged empty gets its own prefab at its own position and is then marked full,
 * so a slot already holding a ball is skipped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class BallGenrator : MonoBehaviour {

	public GameObject[] Ballprefab;
	public Transform[] BallPosition;
	public bool[] emptySlot = new bool[4];
	// Use this for initialization
	void Start () 
	{
		  
	}
	
	void FixedUpdate()
	{


	}
	// Update is called once per frame
	void Update () {
	}

	public void RepeatBallPrefab()
	{
		StartCoroutine("delay");

	}

	IEnumerator delay()
	{
		// WaitForSeconds counts scaled time, so the refill waits while Time.timeScale is 0, and
		// the state check below decides whether anything spawns.
		yield return new WaitForSeconds(1);

			if (GUIManager.Instance.currentState == GUIManager.MainStates.Game) {


				if (emptySlot [0]) {
					Instantiate (Ballprefab [0], BallPosition [0].position, BallPosition [0].rotation);
					emptySlot [0] = false;
				}

				if (emptySlot [1]) {
					Instantiate (Ballprefab [1], BallPosition [1].position, BallPosition [1].rotation);
					emptySlot [1] = false;
				}

				if (emptySlot [2]) {
					Instantiate (Ballprefab [2], BallPosition [2].position, BallPosition [2].rotation);
					emptySlot [2] = false;
				}

				if (emptySlot [3]) {
					Instantiate (Ballprefab [3], BallPosition [3].position, BallPosition [3].rotation);
					emptySlot [3] = false;
				}

			}

	}


}
