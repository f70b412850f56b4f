/*
 * Scores balls that land in a colour bucket. When a tagged ball hits this object, OnCollisionEnter
 * compares the ball's colour tag with the bucket's tag and reports the result to the GUIManager
 * singleton. A match adds 20 points, enables the hit sound and the success emitter, and spawns a
 * random prefab whose array index picks a time bonus that is shown briefly in showtimetext. A ball
 * in a bucket of another colour costs 10 points and enables the wrong-drop emitter. Any ball with
 * one of the four tags is destroyed, and delay, invoked two seconds later, clears the bonus text.
 */
using UnityEngine;

public class BallDestroyer : MonoBehaviour 
{
	private int score;

	/// <summary>
	/// Set to true only when a blue ball lands in the blue bucket, and nothing shown resets it.
	/// </summary>
	public bool scoreAdded=false;
	public EllipsoidParticleEmitter epsri8;
	public EllipsoidParticleEmitter epswrong;
	private AudioSource BallSound;

	private GameObject perfb;
	/// <summary>
	/// Prefab must hold at least one entry, because Random.Range(0,0) returns 0 and Prefab[0] would
	/// then throw. Only indices 0 to 3 can grant time.
	/// </summary>
	public GameObject[] Prefab;

	void Start () 
	{
		// Each match switches the sound on by enabling this component, so the object needs an
		// AudioSource; without one BallSound is null and the enable line throws.
		BallSound = GetComponent<AudioSource>();

	}


	// Update is called once per frame
	void Update () 
	{
	
	}


	void OnCollisionEnter(Collision coll)
	{

		int count=0;
		
		// Objects with any other tag are ignored entirely, including the final Destroy.
		if(coll.gameObject.tag == "Ball_red" || coll.gameObject.tag == "Ball_yellow" || coll.gameObject.tag == "Ball_black" || coll.gameObject.tag == "Ball_blue")
		{
			Debug.Log("_____COLLLISOIN_____"+gameObject.tag +" other="+ coll.gameObject.tag);
		
			
			if(coll.gameObject.tag == "Ball_red" && gameObject.tag == "Bukect_red")
			{

			
				GUIManager.Instance.AddNewScore(20);
				// Integer Random.Range excludes its upper bound, so with four prefabs the index
				// runs from 0 to 3. For red these indices grant 5, 10, 5 and 10 seconds.
				int index = Random.Range(0,Prefab.Length);
				perfb=Instantiate(Prefab[index],transform.position,transform.rotation)as GameObject;
				// The spawned prefab is removed after three seconds.
				Destroy(perfb,3);
				epsri8.enabled=true;
				BallSound.enabled=true;
				if(index==0)
				{
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					// Each bonus schedules its own clear of the text two seconds later.
					Invoke("delay",2f);
				}
				if(index==1)
				{
					GUIManager.Instance.AddTime(10f);
					GUIManager.Instance.showtimetext.text = "+" + 10;
					Invoke("delay",2f);
				}
				if(index==2)
				{
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					Invoke("delay",2f);
				}
				if(index==3)
				{
					GUIManager.Instance.AddTime(10f);
					GUIManager.Instance.showtimetext.text = "+" + 10;
					Invoke("delay",2f);
				}
					Destroy(coll.gameObject);
			}
		
		
			else if(coll.gameObject.tag == "Ball_yellow" && gameObject.tag == "Bukect_yellow")
			{
				
				GUIManager.Instance.AddNewScore(20);
				count++;
				epsri8.enabled=true;
				int index = Random.Range(0,Prefab.Length);
				perfb=Instantiate(Prefab[index],transform.position,transform.rotation)as GameObject;
				BallSound.enabled=true;
				Destroy(perfb,3);
				// For yellow, index 0 removes the prefab at once and adds no time, 1 and 2 add 5
				// seconds, and 3 adds 10.
				if(index==0)
				{
					Destroy(perfb);
				}
				
				// This clear is scheduled for every yellow match, even when no bonus text was set.
				Invoke("delay",2f);
				
				if(index==1)
					
				{
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					Invoke("delay",2f);
				}
				if(index==2)
				{
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					Invoke("delay",2f);
				}
				if(index==3)
				{
					GUIManager.Instance.AddTime(10f);
					GUIManager.Instance.showtimetext.text = "+" + 10;
					Invoke("delay",2f);
				}
				Destroy(coll.gameObject);
				
				Debug.Log("Count Valu is==="+count);
			}
			
		
			else if(coll.gameObject.tag == "Ball_black" && gameObject.tag == "Bukect_black")
			{
				
				GUIManager.Instance.AddNewScore(20);
				Destroy(coll.gameObject);
				epsri8.enabled=true;
				int index = Random.Range(0,Prefab.Length);
				perfb=Instantiate(Prefab[index],transform.position,transform.rotation)as GameObject;
				Destroy(perfb,3);
				// For black, 0 and 2 add 5 seconds, 1 adds 10, and 3 removes the prefab at once
				// without adding time.
				if(index==0)
				{
					
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					Invoke("delay",2f);
				}
				if(index==1)
				{
					GUIManager.Instance.AddTime(10f);
					GUIManager.Instance.showtimetext.text = "+" + 10;
					Invoke("delay",2f);
				}
				if(index==2)
				{
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					Invoke("delay",2f);
				}
				if(index==3)
				{
					Invoke("delay",2f);
					Destroy(perfb);
				}
				
				BallSound.enabled=true;
			}
			
			
			
			else if(coll.gameObject.tag == "Ball_blue" && gameObject.tag == "Bukect_blue")
			{

				
				GUIManager.Instance.AddNewScore(20);
	            scoreAdded=true;
				epsri8.enabled=true;
				int index= Random.Range(0,Prefab.Length);
				perfb=Instantiate(Prefab[index],transform.position,transform.rotation)as GameObject;
				BallSound.enabled=true;
				Destroy(perfb,3);
				// Blue uses the same bonus table as red.
				if(index==0)
				{
				
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					Invoke("delay",2f);
				}
				if(index==1)
				{
					GUIManager.Instance.AddTime(10f);
					GUIManager.Instance.showtimetext.text = "+" + 10;
					Invoke("delay",2f);
				}
				if(index==2)
				{
					GUIManager.Instance.AddTime(5f);
					GUIManager.Instance.showtimetext.text = "+" + 5;
					Invoke("delay",2f);
				}
				if(index==3)
				{
					GUIManager.Instance.AddTime(10f);
					GUIManager.Instance.showtimetext.text = "+" + 10;
					Invoke("delay",2f);
				}
				Destroy(coll.gameObject);
				
			}
			
			

					
					
					
			// This penalty pass runs after the match checks, and a ball in a bucket tagged with
			// another colour loses 10 points. A bucket tagged with none of the four colours gets
			// neither reward nor penalty.
			if(coll.gameObject.tag=="Ball_red")
			{
				if(coll.gameObject.tag=="Ball_red")
				{
					if(gameObject.tag == "Bukect_yellow" || gameObject.tag == "Bukect_blue" ||  gameObject.tag == "Bukect_black")
					{
						epswrong.enabled=true;
						GUIManager.Instance.DeductScore(10);
						
					}
					
				}
			}
			else if(coll.gameObject.tag=="Ball_yellow")
			{
				if(coll.gameObject.tag == "Ball_yellow")
				{	if(gameObject.tag== "Bukect_blue" || gameObject.tag== "Bukect_red" || gameObject.tag == "Bukect_black")
					{
						epswrong.enabled=true;
						GUIManager.Instance.DeductScore(10);
					}
				}
			}
			
			else if(coll.gameObject.tag=="Ball_black")
			{
				if(coll.gameObject.tag == "Ball_black")
				{    if(gameObject.tag== "Bukect_yellow" || gameObject.tag== "Bukect_red" || gameObject.tag == "Bukect_blue")
					{
						epswrong.enabled=true;
						GUIManager.Instance.DeductScore(10);
					}
				}
			}
			
		
			else if(coll.gameObject.tag == "Ball_blue")
			{
				if(coll.gameObject.tag == "Ball_blue")
				{
					if(gameObject.tag== "Bukect_yellow" || gameObject.tag== "Bukect_red" || gameObject.tag == "Bukect_black")
					{
						epswrong.enabled=true;
						GUIManager.Instance.DeductScore(10);
					}
				}
				
			}

			// Destroys the ball on every path for the four ball tags, including penalties and
			// buckets with unrelated tags; the matching branches have already called Destroy on
			// it.
			Destroy(coll.gameObject);
		}
		
		}
	void delay()
	{
		// Empties the bonus label that a match filled.
		GUIManager.Instance.showtimetext.text = string.Empty;
	}
	
	}
