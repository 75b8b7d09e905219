/*
 * Drives the screens and flow of the game: menu, instructions, quit dialog, play, pause, game over
 * and champion panels, plus score text, camera angles and sound toggles. Awake sets a static
 * instance that other scripts read. Update runs the timers, fixes the time scale from the pause
 * menu and routes Escape by the ins, mainMenu1 and ispaused flags. Restarting or returning to the
 * menu reloads scene 0, so play state does not carry over.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour {
	public GameObject gameView;
	public GameObject mainMenu;
	public GameObject gamePanel;
	public GameObject horseObjects;
	public GameObject obstaclesGeneration;
	public GameObject grassGenerator;
	public GameObject pauseMenu;
	public int    a;
	public GameObject gameOver;
	public GameObject musicoffbutton;
	public GameObject soundoffbutton;
	public GameObject audioManager;
	/// <summary>
	/// True while the main menu is the active screen; Update then sends Escape to the quit dialog
	/// rather than to pause.
	/// </summary>
	public bool mainMenu1;

	public GameObject quit;



	public bool ispaused = false;

	public GameObject InstructionPanel;
	public GameObject camFollow;
	
	
	public bool camPosition = false;

	public int grass= 1;
	
	static GUIManager guiInstance;

	public static GUIManager GuiInstance { get { return guiInstance; } }

	public float  score;   
	public int    BestScore;


	public Text txt;

	public Text scoreText;

	public Text BestScoreText;

	float timeCount = 0;


	public float timer1;
	public float timer2;

	public bool goTimer;

	public Text grassText;
	public Text coinText;

	public GameObject champion;

	public GameObject coinInstruction;
	public float coinTimer;
	public bool timerBool;



	public bool ins;
	// Use this for initialization
	void Awake(){
		guiInstance = this;
	}

	void Start () {
		mainMenu1 = true;
		
		// restart() sets this flag before reloading. Clearing it here and starting play skips the
		// menu once, and timer1 = 10 makes Update keep the audio manager on from the first frame.
		if(PlayerPrefs.GetInt("restart",0) == 1)
		{
			PlayerPrefs.SetInt("restart",0);
			timer1 =10;
			audioManager.SetActive(true);
			Start_Game();
		}
		
		gameOver.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if(timerBool)
		{
			coinTimer += Time.deltaTime;
			
			// The hint shows while coinTimer is between 0 and 3 seconds; a negative start value
			// delays it.
			if(coinTimer >= 0)
			{
				coinInstruction.SetActive(true);
				if(coinTimer>=3)
				{
					coinInstruction.SetActive(false);
				}
			}
		}
		
		timer1 += Time.deltaTime;

		// Without a restart, the audio manager object is switched on only after the scene's first
		// second.
		if(timer1>1)
		{
			audioManager.SetActive(true);
		}




		if(goTimer)
		timer2 += Time.deltaTime;
		



		if(moveCam)
		{
			// Each frame lerps from the current position, so the steps shrink as the camera nears
			// targetPos. timeCount grows by 0.5 per second, so the move ends after about 2
			// seconds; at 1 second each frame covers half the remaining gap.
			timeCount+=Time.deltaTime * 0.5f;
		
			if(timeCount<=1)
			camFollow.transform.localPosition = Vector3.Lerp(camFollow.transform.localPosition ,targetPos, timeCount );
			else
			{   
				moveCam = false;
				timeCount = 0;
			}
		}
		// Because this is set every frame, a time scale set elsewhere lasts only until the next
		// Update unless it matches the pause menu's state.
		if (pauseMenu.activeSelf){
			Time.timeScale = 0;
		}
		else{
			Time.timeScale = 1;
		}

		grassText.text = grass.ToString() + " ";

		// This runs on every frame while grass is exactly 20.
		if(grass == 20)
		{

			showChampion();
		}
		
		scoreText.text = score.ToString("F0");

		// Keeps as many leading characters as the rounded score has digits, up to six; for
		// example, 1234.4 gives "1234".
		txt.text = score.ToString("F0").Substring(0,1);
		
		if(score>=10){
			txt.text = score.ToString("F0").Substring(0,2);
		}
		
		if(score>=100){
			txt.text = score.ToString("F0").Substring(0,3);
		}
		
		if(score>=1000){
			txt.text = score.ToString("F0").Substring(0,4);
		}
		
		if(score>=10000){
			txt.text = score.ToString("F0").Substring(0,5);
		}
		
		if(score>=100000){
			txt.text = score.ToString("F0").Substring(0,6);
		}
		
	

		
		if(ins)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				instructionsPanelBack();
			}
		}
		else if(mainMenu1 && Input.GetKeyDown(KeyCode.Escape))
		{
			quit.SetActive(true);
			
			gamePanel.SetActive(false);
			mainMenu.SetActive(false);
		}

		if(!mainMenu1) {
			
			// Escape opens the pause menu only while the game over panel is hidden, and closes the
			// menu when already paused.
			if (Input.GetKeyDown(KeyCode.Escape)&& ispaused ==false){
				if(!gameOver.activeSelf)
				{
					PauseInPlayingMode();
					ispaused = true;
				}
			} 

			else if (Input.GetKeyDown(KeyCode.Escape)&& ispaused ==true){
				ResumeInPauseMode ();
				ispaused = false;
			}
		}


	}

	public void InGameCamChange()
	{
		// Cycles through 0, 1, 2, 0. moveCam is set before ChangeRandomCam so that it only sets
		// targetPos and Update eases the camera there.
		camIndex++;
		
		Debug.Log("Follow Camera");
		
		camIndex %= 3;
		moveCam = true; 
		ChangeRandomCam(camIndex);
	}
	
	private int camIndex;
	private bool moveCam;
	
	private Vector3 targetPos;
	public void ChangeRandomCam(int num)
	{
		
		// The rotation changes at once and only the position is eased; a num outside 0 to 2 keeps
		// the last angle and target.
		if(num == 0)
		{
			camFollow.transform.localEulerAngles = new Vector3(0,0,0);
			targetPos = new Vector3 (0,0,0);
		}
		else if(num == 1)
		{
			camFollow.transform.localEulerAngles = new Vector3(0,30,0);
			targetPos = new Vector3 (-20,-5,0);
		}
		else if(num == 2)
		{
			camFollow.transform.localEulerAngles = new Vector3(0,-30,0);
			targetPos = new Vector3 (20,5,0);
		}
		
		// With no move in progress the camera jumps straight to the target, as it does when
		// Start_Game passes 0.
		if(!moveCam)
		camFollow.transform.localPosition = targetPos;
	}


		public void showChampion(){
		AdmobVNTIS_Interstitial._showInterstitial ();
		champion.SetActive (true);
		gamePanel.SetActive (false);
		Time.timeScale = 0;
	}
	
	public void restart(){
		AdmobVNTIS._hideBanner ();
		GameObject.FindObjectOfType<RatePopup> ().showPopupNum++;
		// Start reads this after the reload so the new scene goes straight into play.
		PlayerPrefs.SetInt("restart",1);
		Application.LoadLevel(0);
		pauseMenu.SetActive (false);
		gamePanel.SetActive (true);
		Time.timeScale = 1;
		

	}
		
	public void MainMenuGameOver(){
		CrossMarket.Instance.ShowAd();
		
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		AdmobVNTIS._showBanner ();
		GameObject.FindObjectOfType<RatePopup> ().showPopupNum++;
		// Reloading scene 0 without the restart flag leaves the new scene on the main menu.
		mainMenu1 = true;
		Time.timeScale = 1;
		Application.LoadLevel(0);

		pauseMenu.SetActive (false);
		gamePanel.SetActive (false);

	}

	/// <summary>
	/// Hides every panel and schedules Start_Game for 3 seconds later. goTimer makes timer2 count.
	/// </summary>
	public void example() {
		// The pause menu is hidden here, so Update sets the time scale back to 1 on its next frame
		// and Invoke, which counts scaled time, can fire after 3 seconds.
		Time.timeScale = 0;
		goTimer = true;
		Invoke ("Start_Game", 3);
		mainMenu1 = false;

		mainMenu.SetActive (false);

		gamePanel.SetActive (false);
		pauseMenu.SetActive (false);
	}

	public void Start_Game () {
		CrossMarket.Hide ();
		AdmobVNTIS._hideBanner ();

		// Applies the stored sound choice straight to the sources without changing soundOn; with
		// no stored value, mute is left as it is.
		if (PlayerPrefs.HasKey ("soundstate")) {
			int n = PlayerPrefs.GetInt ("soundstate");
			if (n == 0) {
				
				for (int i = 0; i < AudioManagerScript.AudioInstence.audioSources.Length; i++) {
					AudioManagerScript.AudioInstence.audioSources [i].mute = false;
				}
			} else {
				for (int i = 0; i < AudioManagerScript.AudioInstence.audioSources.Length; i++) {
					AudioManagerScript.AudioInstence.audioSources [i].mute = true;
				}
			}
		}
		
		ChangeRandomCam (0);
		
		AudioManagerScript.AudioInstence.RunSound (0);

		mainMenu1 = false;
		a = 1;

		gameOver.SetActive (false);

		gameView.SetActive (true);
		mainMenu.SetActive (false);
		gamePanel.SetActive (true);

		horseObjects.SetActive (true);
		obstaclesGeneration.SetActive (true);

		grassGenerator.SetActive (true);

		GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
		camera.GetComponent<SmoothFollow> ().enabled = true;


		// Resets the obstacle interval to 4 seconds; ObstaclesGenerator shrinks it from there
		// during play.
		obstaclesGeneration.GetComponent<ObstaclesGenerator> ().timeStep = 4f;

	}

	public void PauseInPlayingMode() {
		AdmobVNTIS._showBanner ();
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		
		
		// Disabling every Player and Animator component freezes the horses, and Update holds the
		// time scale at 0 while the pause menu is up.
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		GameObject[] horseSprites = GameObject.FindGameObjectsWithTag("animator");
		
		
		
		foreach(GameObject player in players){
			player.GetComponent<Player> ().enabled 	= false;
		}
		
		foreach(GameObject horseSprite in horseSprites){
			horseSprite.GetComponent<Animator> ().enabled 	= false;
		}
		mainMenu1 = false;
		pauseMenu.SetActive (true);
		gamePanel.SetActive (false);
		
		AudioManagerScript.AudioInstence.pauseSound();
		
		AudioManagerScript.AudioInstence.backGroundMusic.mute = true;
		
		
		Time.timeScale = 0;
	}

	/// called when game comes back from pause mode
	public void ResumeInPauseMode() {
		AdmobVNTIS._hideBanner ();

		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		GameObject[] horseSprites = GameObject.FindGameObjectsWithTag("animator");

		foreach(GameObject player in players){
			player.GetComponent<Player> ().enabled 	= true;
		}
		
		foreach(GameObject horseSprite in horseSprites){
			horseSprite.GetComponent<Animator> ().enabled 	= true;
		}
		mainMenu1 = false;
		pauseMenu.SetActive (false);
		gamePanel.SetActive (true);
		// A missing soundstate counts as 0, so sound comes back unless it was switched off; music
		// stays muted only when musicstate is 1.
		if(PlayerPrefs.GetInt("soundstate",0) == 0)
		AudioManagerScript.AudioInstence.ResumeSound();
		
		AudioManagerScript.AudioInstence.backGroundMusic.mute = PlayerPrefs.GetInt("musicstate",0) == 1;
		Time.timeScale = 1;
	}
	
	public void scorecheck(){
		mainMenu1 = false;
		if(PlayerPrefs. HasKey("BestScore")) 
		{
			BestScore = PlayerPrefs.GetInt("BestScore");
			
			
			// The cast to int drops the fraction, so a score of 12.7 compares as 12.
			if((int)score>BestScore) {
				BestScore = (int)score;
				
				PlayerPrefs.SetInt("BestScore", BestScore);
				
				BestScoreText.text = BestScore.ToString("F0");
			}
			else{
				
				BestScoreText.text = BestScore.ToString("F0");
			}
		}
		else
		{
			PlayerPrefs.SetInt("BestScore", (int)score);
			
			BestScoreText.text = score.ToString("F0");
		}
	}
	


	
	public void GrassObstaclesDestroy(){
		obstaclesGeneration.SetActive (false);

		grassGenerator.SetActive (false);
	}
	
	public void musicBtnTap()
	{
		
		// musicstate 0 means music on and 1 means off, the same coding AudioManagerScript.Start
		// reads.
		if(AudioManagerScript.AudioInstence.backGroundMusic.mute== true)
		{
			PlayerPrefs.SetInt("musicstate",0);
			AudioManagerScript.AudioInstence.backGroundMusic.mute = false;
			musicoffbutton.SetActive(false);
			
		}
		else
		{
			PlayerPrefs.SetInt("musicstate",1);
			musicoffbutton.SetActive(true);
			AudioManagerScript.AudioInstence.backGroundMusic.mute = true;
		}
		
	}	
	
	
	public void SoundBtnTap()
	{
		
		// Only stores the choice and swaps the button; the sources are muted or unmuted later, by
		// Start_Game or ResumeInPauseMode.
		if(soundoffbutton.activeSelf==true)
		{
			PlayerPrefs.SetInt("soundstate",0);
			soundoffbutton.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetInt("soundstate",1);
			soundoffbutton.SetActive(true);
			
		}
	}
	
	public void YesQuit(){
		Application.Quit ();
	}
	public void NoQuit(){
		quit.SetActive (false);
		mainMenu1 = true;
		mainMenu.SetActive (true);
	}
	
	public void instructionsPanel() {
		CrossMarket.Instance.ShowAd();
		ins = true;
		InstructionPanel.SetActive (true);
		mainMenu.SetActive (false);
		
	}
	
	public void instructionsPanelBack() {
		CrossMarket.Instance.ShowAd();
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		ins = false;
		InstructionPanel.SetActive (false);
		
		mainMenu.SetActive (true);
		
		
	}
	
	
	public void moreGames() {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
