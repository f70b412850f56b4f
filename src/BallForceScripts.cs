using UnityEngine;

public class BallForceScripts : MonoBehaviour
{

	public Rigidbody rg;
	private int score;
	private float s_point, e_point;
	public float powerY=15000f;
	public float powerZ=1000f;
	// Use this for initialization
	void Start()
	{
	 

	}


	
	void OnMouseOver()
	{

		if(Input.GetButtonDown("Fire1")){
		// The force is scaled by the physics step, so a throw is as strong at any frame rate.
		rg.AddForce(new Vector3(0,powerY,powerZ) * Time.fixedDeltaTime);
		}
		
	
	}

	}
