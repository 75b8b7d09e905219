/*
 * Drives a horse that runs forward on its own, switches between two lanes, jumps, and ends the run
 * when it touches a hurdle. Update moves it along z every frame, eases any lane change that Swipe
 * starts, and feeds gravity and the jump velocity from HorseJumpState into the
 * CharacterController. JumpButton and Swipe are the input entry points, and both need the
 * controller to be grounded; lane changes are also locked while inside a Bridge trigger. Trigger
 * contacts add score or grass on GUIManager, and the first hurdle swaps in the ragdoll, then
 * schedules DisableScript and the game-over steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Holds the Player whose Awake ran last, exposed through PlayerInstance.
    /// </summary>
    private static Player playerInstance;

    public float speed = 10f;
    public GameObject  horseRun, horsesaddleregdoll;

    //for game pause
    public GameObject pauseCamera;				
    private CharacterController controller;
    public Animator anim;
	public int horseNum=0;

    public GameObject cam;
    public Transform position1;
    public Transform position2;

    private bool moveFromPos1ToPos2, moveFromPos2ToPos1;
    private float timeMove;
    /// <summary>
    /// Either 1 or 2, naming the lane the horse rests at; Swipe reads it to pick the direction.
    /// </summary>
    private int currentPos = 1;
    private bool gameOver;
	private bool hurdleHit;
    private bool dontMove;


    public float jumpspeed = 10f;
    public float gravity = 20f;

    private Vector3 moveDirection = Vector3.zero;
    /// <summary>
    /// Jump cooldown: JumpButton needs it at or below zero and then resets it to 1.25, so no jump
    /// is possible in the first 1.25 seconds either.
    /// </summary>
    private float timerStep = 1.25f;

    public static Player PlayerInstance
    {
        get
        {
            return playerInstance;
        }
    }

    void Awake()
    {
        playerInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        controller = GetComponent<CharacterController>();
        // Starts in lane 2, so the first Swipe moves toward position1.
        transform.position = position2.position;
        currentPos = 2;
        // Value 0 is the one HorseRunState sets; JumpButton sets 1 and HorseIdleState sets 5.
        anim.SetInteger("horse", 0);

        //sound
        AudioManagerScript.AudioInstence.horseWhinny(horseNum);
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down every frame and keeps going below zero until a jump resets it.
        timerStep -= Time.deltaTime;
        // Forward motion is a fixed 80 units per second along z, written straight to the transform
        // rather than through the controller.
        gameObject.transform.position += new Vector3(0, 0, Time.deltaTime * 80);

        // The lerp factor timeMove*2 goes from 0 to 1 over half a second; for example, at timeMove
        // 0.25 the x sits halfway between the lanes. y and z are kept, so jumping and forward
        // motion carry on during the change.
        if (moveFromPos1ToPos2)
        {
            // Once timeMove reaches 0.5 the flag clears and currentPos updates; the Lerp below
            // then clamps at t >= 1, which leaves x on position2.
            if (timeMove >= 0.5f)
            {
                transform.position = new Vector3(position1.position.x, transform.position.y, transform.position.z);
                transform.localEulerAngles = new Vector3(0, 0, 0);
                moveFromPos1ToPos2 = false;
                currentPos = 2;
            }
            timeMove += Time.deltaTime;
            transform.position = Vector3.Lerp(new Vector3(position1.position.x, transform.position.y, transform.position.z), new Vector3(position2.position.x, transform.position.y, transform.position.z), timeMove * 2);
        }
        // Mirror of the branch above, easing from position2's x to position1's x and ending in
        // lane 1.
        if (moveFromPos2ToPos1)
        {
            if (timeMove >= 0.5f)
            {
                transform.position = new Vector3(position2.position.x, transform.position.y, transform.position.z);
                transform.localEulerAngles = new Vector3(0, 0, 0);
                moveFromPos2ToPos1 = false;
                currentPos = 1;
            }
            timeMove += Time.deltaTime;
            transform.position = Vector3.Lerp(new Vector3(position2.position.x, transform.position.y, transform.position.z), new Vector3(position1.position.x, transform.position.y, transform.position.z), timeMove * 2);
        }

        // Gravity piles into the vertical velocity every frame, even when grounded, until
        // HorseJumpState overwrites it with jumpspeed.
        moveDirection.y -= gravity * Time.deltaTime;


        // moveDirection only ever gets a y value, so this call handles vertical motion and also
        // updates isGrounded.
        controller.Move(moveDirection * Time.deltaTime);
    }

    public void HorseJumpState()
    {
        moveDirection.y = jumpspeed;
        // The radius is halved for the jump and restored by JumpTime 0.8 seconds later; the run
        // animation comes back at 0.75 seconds.
        controller.radius = controller.radius * 0.5f;
        Invoke("JumpTime", 0.8f);        
        Invoke("HorseRunState", 0.75f);        
    }

    public void HorseRunState()
    {
        anim.SetInteger("horse", 0);
    }
    public void HorseIdleState()
    {
        anim.SetInteger("horse", 5);
    }

    void JumpTime()
    {
        // Doubles the radius back after HorseJumpState halved it; each halving needs exactly one
        // matching call here, or the radius drifts.
        controller.radius = controller.radius * 2.0f;
    }
    public void JumpButton()
    {
       
        // A jump needs both an expired cooldown and a grounded controller; otherwise the press is
        // ignored.
        if (timerStep <= 0)
        {
            if (controller.isGrounded==true)
            {
                timerStep = 1.25f;
                anim.SetInteger("horse", 1);
                // Defers HorseJumpState through Invoke instead of calling it directly, after the
                // jump animation value is set.
                Invoke("HorseJumpState", 0.00001f);
                AudioManagerScript.AudioInstence.jumpSound(horseNum);
            }
        }
    }
    public void Swipe()
    {
        // From lane 1 this starts the move toward position2, and from lane 2 the move toward
        // position1. Nothing happens while on a bridge, while airborne, or while a lane change is
        // already running.
        if (dontMove == false)
        {
            if (currentPos != 2)
            {
                if (controller.isGrounded == true)
                {
                    if (moveFromPos1ToPos2 == false)
                    {
                        if (moveFromPos2ToPos1 == false)
                        {
                            moveFromPos1ToPos2 = true;
                            // Tilts the horse during the change; the end of the move in Update
                            // sets the angles back to zero.
                            transform.localEulerAngles = new Vector3(0, -15, 0);
                            timeMove = 0;
                        }
                    }
                }
            }


            else if (currentPos != 1)
            {
                if (controller.isGrounded == true)
                {
                    if (moveFromPos1ToPos2 == false)
                    {
                        if (moveFromPos2ToPos1 == false)
                        {
                            moveFromPos2ToPos1 = true;
                            transform.localEulerAngles = new Vector3(0, 15, 0);
                            timeMove = 0;
                        }
                    }
                }
            }
        }
    }

    void GameOveronTriggerEnter()
    {	
        // The guard makes this run once: it shows ads and the game-over panel, clears grass
        // obstacles, then freezes time with timeScale 0 before pausing sound and checking the
        // score.
        if (gameOver==false) 
        {
            AdmobVNTIS._showBanner();
            AdmobVNTIS_Interstitial._showInterstitialImmediately();

            gameOver = true;                                     //for checking gameover if left as this bool is false 
            GUIManager.GuiInstance.gameOver.SetActive(true);		//for GameOver panel to show
            GUIManager.GuiInstance.GrassObstaclesDestroy();		//  for GrassObstaclesDestroy
            Time.timeScale = 0.0f;								//  for pausing the game
            AudioManagerScript.AudioInstence.pauseSound();		//  for pausing the sound
            GUIManager.GuiInstance.scorecheck();				//  for checking the score
        }

    }

    void DisableScript()
    {
        // Disables every Player component on objects tagged Player and every Animator on objects
        // tagged animator.
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject player in gameObjects)
        {
            player.GetComponent<Player>().enabled = false;
        }

        GameObject[] animatorObjects = GameObject.FindGameObjectsWithTag("animator");

        foreach (GameObject anim in animatorObjects)
        {
            anim.GetComponent<Animator>().enabled = false;
        }
    }

    // when collided with the obstacles
    void OnTriggerEnter(Collider coll)
    {
        // hurdleHit makes this block run only for the first hurdle hit.
        if ((coll.gameObject.tag == "hurdle" || coll.gameObject.tag=="bridgehurdles") && hurdleHit==false)
        {
			hurdleHit = true;				// for horseRun to inactive
			horseRun.SetActive (false);				//for showing horse raggdoll when hit but object remains in the scene and shows the horse visually
			horsesaddleregdoll.SetActive (true);

			AudioManagerScript.AudioInstence.horseDie(horseNum);

			// Disabling this script stops Update, which ends forward motion, lane easing and
			// gravity right away.
			gameObject.GetComponent<Player>().enabled = false;
            pauseCamera.SetActive(false);		
            Invoke("GameOveronTriggerEnter", 2f);
            // DisableScript runs at 1.5 seconds, before the game-over steps at 2 seconds.
            Invoke("DisableScript", 1.5f);
            GUIManager.GuiInstance.gamePanel.SetActive(false);
        }

        //for adding 
        if (coll.gameObject.tag == "Single")
        {
            // Scoring is checked separately from the hurdle test above: Single and Double each add
            // 2, while Tripple and Forth each add 4.
            GUIManager.GuiInstance.score += 2;
        }

        else if (coll.gameObject.tag == "Double")
        {
            GUIManager.GuiInstance.score += 2;
        }

        else if (coll.gameObject.tag == "Tripple")
        {
            GUIManager.GuiInstance.score += 4;
        }

        else if (coll.gameObject.tag == "Forth")
        {
            GUIManager.GuiInstance.score += 4;
        }
        else if (coll.gameObject.tag == "Grass")
        {
            // The pickup is destroyed after counting, so each Grass object adds to the count only
            // once.
            GUIManager.GuiInstance.timerBool = true;
            GUIManager.GuiInstance.grass++;
            AudioManagerScript.AudioInstence.Collectable(horseNum);
            Destroy(coll.gameObject);
        }

        else if (coll.gameObject.tag == "grassreset")
        {
            Debug.Log("Grass", coll.gameObject);
            // Each grassreset object takes one from the grass count and is then destroyed, so it
            // counts only once.
            GUIManager.GuiInstance.grass--;
            Destroy(coll.gameObject);
        }

    }

    void OnTriggerStay(Collider colstay)
    {
        // Runs on every physics step inside a Bridge: it blocks Swipe, cancels any lane change,
        // straightens the horse and raises the follow camera height to 50.
        if (colstay.gameObject.tag == "Bridge")
        {
            dontMove = true;
            Debug.Log("Trigger Stay");
            moveFromPos1ToPos2 = false;
            moveFromPos2ToPos1 = false;
            transform.localEulerAngles = new Vector3(0, 0, 0);
			cam.GetComponent<SmoothFollow>().height=50;

        }
      
    }

    void OnTriggerExit(Collider colexit)
    {
        if (colexit.gameObject.tag == "Bridge")
        {
            // Leaving the bridge allows Swipe again and puts the camera height back to 35.
            dontMove = false;
			cam.GetComponent<SmoothFollow>().height=35;
        }
    }

}
