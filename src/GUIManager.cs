/*
 * Runs the game's menus, round timer and score as one state machine. Button handlers and the
 * Escape key only change currentState and Time.timeScale; on the next frame Update sees that the
 * state's panel is inactive, hides the other panels, shows it and sets time scale and music. A
 * repeating one-second tick counts totalTime down and moves the state to Over once it drops below
 * zero. Play and Restart reset score, timer and gameStartTime, mark all four ball slots empty and
 * start the ball generator, while the static Instance lets buckets and the ball generator read the
 * current state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{

	public Text showtimetext;

	//scorebord
	public Text timText;
	public Text ScoreText;
	public Text ScoreTextOver;
	public Text HighScoretext;
	public Text HighScoretextOver;
	int score;
	static int HighScore;
	static int newHighScore;
	string highscorestring;
	/// <summary>
	/// Lets the game-over branch show the Unity ad only once per game over; Start, the Main branch,
	/// retry and restart set it back to true.
	/// </summary>
	bool adkey;
	public BallGenrator ballgneratorobj;

    public ReGeneratePrefab objregeratBukect;

	//music btn image
	public GameObject btn1;
	public GameObject bntimg2;
	/// <summary>
	/// When true, Play and Resume call OnBackMusicOnClicked, which disables and stops the
	/// AudioSource; when false they call OnBackMusicOffClicked, which plays it.
	/// </summary>
	public bool onMusic;
	public bool offMusic;
	AudioSource aS;

	/// <summary>
	/// Set in Awake, so buckets and the ball generator can read currentState and gameStartTime
	/// through Instance; a second GUIManager would overwrite it.
	/// </summary>
	private static GUIManager instance;

	public enum MainStates
	{
		Main,
		Settings,
		HelpScr,
		HighScores,
		Game,
		Pause,
		Quit,
		Over,
	}
	public MainStates currentState;

	public GameObject MainScreen;
	public GameObject GamePlay;
	public GameObject SettingsScreen;
	public GameObject HelpScreen;
	public GameObject HighScoresScreen;
	public GameObject GameOverScreen;
	public GameObject PauseScreen;
	public GameObject QuitScreen;
	int oldHighScore;

	//URLS
	public string shareURL;
	public string storeURL;
	/// <summary>
	/// Seconds left in the round; Play, Restart and the menu button reset it to 60, and AddTime
	/// moves it by any amount.
	/// </summary>
	private float totalTime = 60;
	// Time since level load when the current game began; buckets pick their speed by the time since then
	public float gameStartTime;

	public static GUIManager Instance {
		get {
			return instance;
		}
	}

	void Awake ()
	{
		instance = this;
		currentState = MainStates.Main;
	}

	// Use this for initialization
	void Start ()
	{
		adkey = true;
        Debug.Log ("MyName is:" + gameObject.name);
		totalTime = 60;
		score = 0;
		HighScore = 0;
		newHighScore = 0;
		Debug.Log ("---CallingUpdate1");
		UpdateScore ();
		updateTime ();
		// Invoke timing follows scaled time, so the countdown halts while a menu sets
		// Time.timeScale to 0 and resumes in the Game state.
		InvokeRepeating ("decreaseTimeRemaining", 1f, 1f);
		currentState = MainStates.Main;
		aS = GetComponent<AudioSource> ();
		onMusic = false;
		offMusic = false;
		Invoke("CallAd",3f);
    }

	// The StartApp ad, 3 s of scaled time after Start: 3 s into the first round
	void CallAd ()
	{
		ShowAds.ShowStartApp ();
	}

	// Update is called once per frame
	void Update ()
	{
		// Runs every frame so a new best score is written to PlayerPrefs as soon as the current
		// score passes it.
		highcoreUpdate ();
		// Each branch does its setup only while its panel is inactive, so it runs once on the
		// first frame after the state changes and not on later frames.
		switch (currentState) {
		case MainStates.Main:
			// quit button pressed
			if (Input.GetKeyUp (KeyCode.Escape)) {
				ShowAds.ShowStartApp();
				currentState = MainStates.Quit;
			}

			// on change of states
			if (!MainScreen.activeSelf) {
				adkey = true;
				Time.timeScale = 0;
				PauseScreen.SetActive (false);
				GamePlay.SetActive (false);
				QuitScreen.SetActive (false);
				GameOverScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				HelpScreen.SetActive (false);
				PauseScreen.SetActive (false);
				HighScoresScreen.SetActive (false);
				MainScreen.SetActive (true);
				aS.enabled = false;
			}
			break;
		case MainStates.HelpScr:


			// back button pressed
			if (Input.GetKeyUp (KeyCode.Escape)) {
				currentState = MainStates.Main;
			}
			// on change of states
			if (!HelpScreen.activeSelf) {
				Time.timeScale = 0;
				MainScreen.SetActive (false);
				PauseScreen.SetActive (false);
				GamePlay.SetActive (false);
				QuitScreen.SetActive (false);
				GameOverScreen.SetActive (false);
				HighScoresScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				HelpScreen.SetActive (true);

				aS.enabled = false;
			}
			break;
		case MainStates.Settings:
			// on change of states
			if (!SettingsScreen.activeSelf) {
				Time.timeScale = 0;
				MainScreen.SetActive (false);
				PauseScreen.SetActive (false);
				HighScoresScreen.SetActive (false);
				GamePlay.SetActive (false);
				QuitScreen.SetActive (false);
				GameOverScreen.SetActive (false);
				HighScoresScreen.SetActive (false);
				SettingsScreen.SetActive (true);

				aS.enabled = false;
			}

			break;

		case MainStates.HighScores:

			// back button pressed
			if (Input.GetKeyUp (KeyCode.Escape)) {
				currentState = MainStates.Main;
			}
			// on change of states

			if (!HighScoresScreen.activeSelf) {
				Time.timeScale = 0;
				MainScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				HelpScreen.SetActive (false);
				PauseScreen.SetActive (false);
				GamePlay.SetActive (false);
				QuitScreen.SetActive (false);
				GameOverScreen.SetActive (false);
				HighScoresScreen.SetActive (true);

				aS.enabled = false;
			}
			break;


		case MainStates.Game:

			// back button pressed
			if (Input.GetKeyUp (KeyCode.Escape)) {
				currentState = MainStates.Pause;
			}
			if (!GamePlay.activeSelf) {
				StopAllCoroutines ();

				MainScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				HelpScreen.SetActive (false);
				PauseScreen.SetActive (false);
				HighScoresScreen.SetActive (false);
				QuitScreen.SetActive (false);
				GameOverScreen.SetActive (false);
				GamePlay.SetActive (true);
				aS.enabled = true;
				Time.timeScale = 1;
			}
			break;

		case MainStates.Over:

			// quit button pressed
			if (Input.GetKeyUp (KeyCode.Escape)) {
				currentState = MainStates.Main;
			}
			// on change of states
			if (!GameOverScreen.activeSelf) {
				if (adkey) {
					adkey = false;
					ShowAds.ShowUnityadd ();
					print ("lose me");
				}
				Time.timeScale = 0;
				MainScreen.SetActive (false);
				HelpScreen.SetActive (false);
				PauseScreen.SetActive (false);
				GamePlay.SetActive (false);
				HighScoresScreen.SetActive (false);
				QuitScreen.SetActive (false);
				GameOverScreen.SetActive (true);
				aS.enabled = true;
				aS.Stop();
				// A negative score is shown as 0.
				if (score >= 0) {
					ScoreTextOver.text = "" + score;
				} else {
					ScoreTextOver.text = "" + 0;
				}
				// highcoreUpdate returns the larger of the score and the saved best, so this shows
				// the new best if this round set one.
				HighScoretextOver.text ="" + highcoreUpdate();
			}
			break;
		case MainStates.Pause:
			if (!PauseScreen.activeSelf) {
				Time.timeScale = 0;
				MainScreen.SetActive (false);
				SettingsScreen.SetActive (false);
				HelpScreen.SetActive (false);
				GamePlay.SetActive (false);
				HighScoresScreen.SetActive (false);
				GameOverScreen.SetActive (false);
				QuitScreen.SetActive (false);
				PauseScreen.SetActive (true);
				aS.enabled = false;
			}
			break;

		case MainStates.Quit:
			// quit button pressed

			if (Input.GetKeyUp (KeyCode.Escape)) {
				currentState = MainStates.Main;
			}

			// on change of states

			if (!QuitScreen.activeSelf)
			{
				Time.timeScale = 0;
				MainScreen.SetActive (false);
				HelpScreen.SetActive (false);
				PauseScreen.SetActive (false);
				GamePlay.SetActive (false);
				HighScoresScreen.SetActive (false);
				GameOverScreen.SetActive (false);
				QuitScreen.SetActive (true);
				aS.enabled = false;
			}
			break;
		}
	}


	/// <summary>
	/// A negative amount shortens the round; the label is refreshed only while the total stays at
	/// or above zero.
	/// </summary>
	public void AddTime(float timf)
	{
		totalTime += timf;
		updateTime ();
	}
	/// <summary>
	/// Below zero the label keeps its last value, so the player sees 0 at the end rather than -1.
	/// </summary>
	public void updateTime()
	{
		if (totalTime >= 0) {
			
			timText.text =  "" + totalTime;
		}
	}
	/// <summary>
	/// The stored score may be negative after deductions; UpdateScore then leaves the label as it
	/// was until the total is back at zero or above.
	/// </summary>
	public void AddNewScore (int newScore)
	{
		
		score += newScore;
		UpdateScore ();
	}

	/// <summary>
	/// The stored score can go below zero while the label shows 0: from 3, deducting 5 leaves -2
	/// and shows 0, and a later AddNewScore(4) brings it to 2.
	/// </summary>
	public void DeductScore (int negitiveScore)
	{
		score -= negitiveScore;
		if (score >= 0) {
			
			if (score > -1) {
				ScoreText.text = "" + score;
			} else {
				ScoreText.text = "" + 0;
			}
		} else {
			ScoreText.text = "" + 0;

		}

	}

	void UpdateScore ()
	{
		Debug.Log ("---UpdatingScore");
		if (score >= 0) {
			Instance.ScoreText.text = "" + score;
		}

	}




	/// <summary>
	/// Reads the saved best under one PlayerPrefs key and saves the current score when it is
	/// higher: saved 40 with score 55 stores and returns 55, while score 30 returns 40.
	/// </summary>
	public int highcoreUpdate()
	{
		oldHighScore = PlayerPrefs.GetInt ("highScorestring", 0);
		if (score > oldHighScore) 
		{
			PlayerPrefs.SetInt ("highScorestring", score);
			PlayerPrefs.Save ();
			return score;
		} else {
			
			return oldHighScore;
		}
	}

	public void OnSettingsClicked ()
	{
		currentState = MainStates.Settings;
		Time.timeScale = 0;
	}

	public void OnHelpClicked ()
	{
		currentState = MainStates.HelpScr;
		Time.timeScale = 0;
	}

	/// <summary>
	/// State is set to Game first, so the ball generator's check after its one-second delay passes;
	/// all four slots are flagged empty before RepeatBallPrefab so each one gets a new ball.
	/// </summary>
	public void OnPlayClicked ()
	{
		print("playing");
		Debug.Log ("I am in play mod");
		currentState = MainStates.Game;
		Time.timeScale = 1;
		score = 0;
		gameStartTime = Time.timeSinceLevelLoad;
		ScoreText.text = "" + 0;
		if (onMusic) {
			OnBackMusicOnClicked ();
		} else {
			OnBackMusicOffClicked ();
		}

        //ReGeneratePrefab  and ballgenarator called here
        objregeratBukect.RepeatBukectPrefab();
        ballgneratorobj.emptySlot[0] = true;
		ballgneratorobj.emptySlot[1] = true;
		ballgneratorobj.emptySlot[2] = true;
		ballgneratorobj.emptySlot[3] = true;
		ballgneratorobj.RepeatBallPrefab ();
		highcoreUpdate();
		totalTime = 60;
		updateTime ();
	}

	public void retry()
	{
		
		adkey = true;
		showtimetext.text = "" + "";

		OnRestartClicked();
	}

	//paused to quit screen
	public void OnQuitCliked()
	{

		currentState = MainStates.Quit;
		Time.timeScale = 0;
	}

	//Quit state to main state
	public void OnBackCliked()
	{


		currentState = MainStates.Main;
		Time.timeScale = 0;

	}


	//quit option state yes button clickked
	public void OnQuitYesCliked()
	{
		Application.Quit();
	}

	//quit option state to main state
	public void OnQuitNoCliked()
	{
		// Also removes every bucket and ball, so returning to the menu ends any round left in the
		// scene.
		currentState = MainStates.Main;
		DestroyEveryObj ();		
		Time.timeScale = 0;

	}

	public void OnHighScoreCliked()
	{
		currentState = MainStates.HighScores;
		HighScoretext.text = "" + highcoreUpdate ();

		Time.timeScale = 0;
	}

	public void OnPauseClicked()
	{

        ShowAds.ShowHeyzapp ();
        print ("paused me");
        currentState = MainStates.Pause;
		Time.timeScale = 0;
	}


	//Pausescreen to State game
	public void OnResumeClicked ()
	{

		currentState = MainStates.Game;
		if (onMusic) {
			OnBackMusicOnClicked ();
		} else {

			OnBackMusicOffClicked ();
		}
		Time.timeScale = 1;
	}


	//Pause to Main Qui screen

	public void OnPausedQuitClicked ()
	{
		currentState = MainStates.Quit;
		Time.timeScale = 0;
	}



	public void OnBackMusicOffClicked()
	{
		btn1.SetActive (false);
		bntimg2.SetActive (true);
		onMusic = false;
		aS.enabled = true;
		aS.Play ();
		}

	public void OnBackMusicOnClicked ()
	{
	
		bntimg2.SetActive (false);
		btn1.SetActive (true);
		onMusic = true;
		aS.enabled = false;
		aS.Stop ();
	}

	//State game to State Main state
	public void OnmanuClicked()
	{

		// Score and timer are reset here, but their labels keep the old values until Play rewrites
		// them.
		currentState = MainStates.Main;
		Time.timeScale = 0;
		DestroyEveryObj ();
		score = 0;
		totalTime = 60;

	}


	//Gameover to restart
	public void OnRestartClicked ()
	{
		adkey = true;
		currentState = MainStates.Game;
		// Clears the old round's buckets and balls before the four slots are marked empty and
		// refilled after the generator's one-second delay.
		DestroyEveryObj ();
		Time.timeScale = 1;
		ScoreText.text = "" + 0;
		timText.text = "" + 60;
		totalTime = 60;
		showtimetext.text = "" + "";
		score = 0;
		gameStartTime = Time.timeSinceLevelLoad;
		if (onMusic) {
			OnBackMusicOnClicked ();
		} else {
			OnBackMusicOffClicked ();
		}
		ballgneratorobj.emptySlot[0] = true;
		ballgneratorobj.emptySlot[1] = true;
		ballgneratorobj.emptySlot[2] = true;
		ballgneratorobj.emptySlot[3] = true;
		ballgneratorobj.RepeatBallPrefab ();

	}

	/// <summary>
	/// FindGameObjectsWithTag throws if the tag is not defined in the project, and Destroy removes
	/// each object at the end of the current frame.
	/// </summary>
	public void DestroyObj(string tag)
	{
		GameObject[] objectlist = GameObject.FindGameObjectsWithTag (tag);
		for (int i = 0; i < objectlist.Length; i++)
		{
			Destroy (objectlist [i]);
		}
	}
	public void DestroyEveryObj()
	{
		DestroyObj ("Bukect_red");
		DestroyObj ("Bukect_black");
		DestroyObj ("Bukect_blue");
		DestroyObj ("Bukect_yellow");
		DestroyObj ("Ball_red");
		DestroyObj ("Ball_black");
		DestroyObj ("Ball_blue");
		DestroyObj ("Ball_yellow");
	}


	/// <summary>
	/// Trace from 60: each tick lowers the total, the one at 0 leaves -1 with the label still at 0,
	/// and the next tick, about 61 to 62 seconds after the reset, sets Over and freezes time, which
	/// also halts this repeating call.
	/// </summary>
	public void decreaseTimeRemaining()
	{
		if (totalTime >= 0) {
			totalTime--;
			updateTime ();
		}  else {
			currentState = MainStates.Over;
			Time.timeScale = 0;
		}
	}

	//Share and rate buttons
	public void OnSharedClicked ()
	{
		// The shared message uses the raw score, which can be negative even when the labels show
		// 0.
		SocialNetworks.ShareURL("I made "+score+" score in Candy Toss", shareURL);
	}

	public void OnStoreClicked ()
	{
		Application.OpenURL(storeURL);
	}
}
