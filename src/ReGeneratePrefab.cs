/*
 * Spawns one randomly picked prefab at this object's pose every 2 seconds after a 3-second wait,
 * skipping ticks outside the Game state.
 */
using UnityEngine;
using System.Collections;

public class ReGeneratePrefab : MonoBehaviour {
	public GameObject[] prefab;

	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("DelayInvoked",3f, 2f);
	}

	public void RepeatBukectPrefab()
	{

	}
	IEnumerator delay() 
	{
		yield return new WaitForSeconds (2f);
		 
	}
	void DelayInvoked() 
	{
		if(GUIManager.Instance.currentState == GUIManager.MainStates.Game)
		{
			// Integer Random.Range excludes its upper bound, so indices run 0 to Length-1.
			Instantiate (prefab[Random.Range(0,prefab.Length)], transform.position, transform.rotation);
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
