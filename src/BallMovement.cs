using UnityEngine;

/// <summary>
/// Pointx is not read by this class.
/// </summary>
public class BallMovement : MonoBehaviour {

	public float Pointx=1;
	// Use this for initialization
	void Start () {



	}


    void Update () {
    
	}
}
