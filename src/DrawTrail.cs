/*
 * Runs a timed swipe-drawing mechanic. A press must land on a start circle before anything is
 * drawn. After that, input points are recorded and followed by a trail object until release or
 * until the Drawtime window ends. Either end shows a stop circle and starts a cooldown. Update
 * refills the loading bar and, when the cooldown expires, moves the start circle to the last drawn
 * point, so the next stroke must begin there. The flags canDraw, isFirstDraw, isWrongSwipe and
 * isCoolingdown, together with DrawTimestamp, form the state shared by Update,
 * CheckIfDrawCircleClicked and the boost hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DrawTrail : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later instance leaves it pointing at the first one.
    /// </summary>
    public static DrawTrail instance;
    /// <summary>
    /// Holds every point drawn, with z flattened to 0. Only PlayerBoosting clears it, so points
    /// from successive strokes otherwise accumulate.
    /// </summary>
    public List<Vector3> Pointpostions = new List<Vector3>();
    public Transform objectins;
    /// <summary>
    /// The follower moved by DragIniObj. PlayerBoosting dereferences it and its TrailRenderer
    /// without a null check, so it must already exist, from the inspector or an earlier draw,
    /// before a boost.
    /// </summary>
    public Transform grabbed;
    public Transform LoadingBar;
    public Transform noswipeImage;
    public float grabDistance = 1f;
    /// <summary>
    /// Lengths in seconds of one drawing window and of the lockout after it; Start overwrites both
    /// from the player's data.
    /// </summary>
    public float Drawtime;
    public float CoolDowntime;
    public bool isCoolingdown;
    public GameObject SwipeText;
    public GameObject CircleSwipeStart;
    public GameObject CircleSwipeStop;
    /// <summary>
    /// The z given to both circles whenever they are placed; drawn points use z 0 instead.
    /// </summary>
    public float SwipeCircleZindex = -15f;
    //private
    private bool canDraw;
    private bool isFirstDraw;
    /// <summary>
    /// True after a press misses the start circle or after a boost ends; it makes a release re-arm
    /// the start check instead of starting a cooldown.
    /// </summary>
    private bool isWrongSwipe;
    /// <summary>
    /// End time of the current drawing window; 0 means no window is open, and the next valid press
    /// opens one.
    /// </summary>
    private float DrawTimestamp;
    private float CooldownTimestamp;
    private Vector3 lastPoint = new Vector3();
    private GameObject SwipeStart;
    private GameObject SwipeStop;
    private Image loadingImage;
    private Image noSwipeImage;
    /// <summary>
    /// Percentage from 0 to 100 of the running window or cooldown that has elapsed; the bar shows
    /// it inverted while drawing and directly while cooling down.
    /// </summary>
    private float currentLoadAmount = 100f;
    private float minTime;
    private float maxtime;
    /// <summary>
    /// These counters only grow; they trigger one-shot tutorial steps on particular showings.
    /// </summary>
    private int stopCircleShowCount;
    private int startCircleShowCount;
    private Animator SwipeTextanim;
    private GameObject PlayerSpawnPoint;
    /// <summary>
    /// Raised by PlayerFinishBoost and lowered by the first press that runs the start-circle check.
    /// </summary>
    public bool waitFirstSwipe;
    



    void Awake()
    {
        if (instance == null)
            instance = this;
        isCoolingdown = false;
        canDraw = true;
        isFirstDraw = true;
        isWrongSwipe = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        Drawtime = GameController.instance.playerDets.PlayerSwipeDrawTime;
        CoolDowntime = GameController.instance.playerDets.PlayerSwipeWaitTime;
        SwipeTextanim = SwipeText.GetComponent<Animator>();
        Vector3 swipePnt = transform.position;
        swipePnt.z = SwipeCircleZindex;
        // Both circles are created once here and afterwards only moved and toggled, so the Show
        // methods must not run before Start.
        SwipeStart = Instantiate(CircleSwipeStart, swipePnt, Quaternion.identity);
        SwipeStop = Instantiate(CircleSwipeStop, swipePnt, Quaternion.identity);
        noSwipeImage =   noswipeImage.GetComponent<Image>();
        loadingImage = LoadingBar.GetComponent<Image>();
        PlayerSpawnPoint = GameObject.FindGameObjectWithTag("PlayerSpawnPoint");
        // This is start-circle showing number 1, so the tutorial tied to showing 2 fires on the
        // next one.
        ShowSwipeStartCircle(PlayerSpawnPoint.transform.position);

        //for firstTut
        TutorialManager.instance.StartSwipeHandTut();

        //enableSwipE
        isFirstDraw = true;
        // Drawing begins armed, but the first press must still hit the start circle.
        canDraw = true;
    }

    /// <summary>
    /// Suspends drawing for a boost. It cancels any window or cooldown, fills the bar, hides both
    /// circles and the no-swipe image, wipes recorded points and the trail, and hides the follower.
    /// canDraw stays false until PlayerFinishBoost, so presses do nothing in between.
    /// </summary>
    public void PlayerBoosting()
    {
        //so after every boost
        DrawTimestamp = 0;
        isCoolingdown = false;
        canDraw = false;
        isWrongSwipe = false;
        currentLoadAmount = 100f;
        noSwipeImage.gameObject.SetActive(false);
        loadingImage.fillAmount = 1;
        SwipeStart.gameObject.SetActive(false);
        SwipeStop.gameObject.SetActive(false);
        Pointpostions.Clear();
        grabbed.gameObject.GetComponent<TrailRenderer>().Clear();
        grabbed.gameObject.SetActive(false);
        isFirstDraw = false;
    }

    /// <summary>
    /// Re-arms drawing at the player's current position. With onPlayer true, the circle sits
    /// exactly on the player instead of 1 unit to the right. Setting isWrongSwipe makes a release
    /// before the circle is hit only re-arm, not start a cooldown.
    /// </summary>
    public void PlayerFinishBoost(bool onPlayer = false)
    {
        //so after every boost
        Vector3 swipePnt = GameObject.FindGameObjectWithTag("Player").transform.position;
        ShowSwipeStartCircle(swipePnt,onPlayer);
        waitFirstSwipe = true;
        isFirstDraw = true;
        canDraw = true;
        isWrongSwipe = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The cooldown advances every frame, even while input is ignored below.
        if (isCoolingdown)
        {

            // While still cooling, the bar fills from 0 to 1. Example: CoolDowntime 3 started at
            // t=12 gives CooldownTimestamp 15; at t=13.5 the load is (1.5/3)*100 = 50, so
            // fillAmount is 0.5.
            if (CooldownTimestamp >= Time.time)
            {
                if (currentLoadAmount >= 0f)
                {
                    currentLoadAmount = ((Time.time - minTime) / (CooldownTimestamp - minTime)) * 100;
                }
                loadingImage.fillAmount = (currentLoadAmount / 100);
            }
            else
            {
                // Cooldown over: the start circle moves to the end of the last stroke, and
                // DrawTimestamp returns to 0 so the next valid press opens a fresh window.
                ShowSwipeStartCircle(lastPoint);
                SwipeTextanim.SetTrigger("Swipe");
                DrawTimestamp = 0;
                isCoolingdown = false;
                canDraw = true;
                isFirstDraw = true;
                currentLoadAmount = 100f;
                noSwipeImage.gameObject.SetActive(false);
                loadingImage.fillAmount = (currentLoadAmount / 100);
            }      
        }
        // Input is read only while the bird is alive and not in the mec suit.
        if (BirdScript.instance.isAlive && !MecSuitScript.instance.IsMecSuit)
        {
            
            // The touch path acts only on the Began and Ended phases, so each touch samples a
            // single point when it begins. The mouse path below samples every frame the button is
            // held. Both paths share the same flags.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    Vector3 origDrawpoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                    // The raw world point goes to the circle hit test; this z-0 copy is what gets
                    // drawn and stored.
                    Vector3 newtaggenPiece = new Vector3(origDrawpoint.x, origDrawpoint.y, 0);
                    // Only the first press of an armed stroke is hit-tested; a hit clears
                    // isFirstDraw so later points skip the test, while a miss clears canDraw so
                    // the drawing block is skipped.
                    if (isFirstDraw == true && canDraw == true)
                    {
                        if (waitFirstSwipe)
                        {
                            waitFirstSwipe = false;
                        }
                        CheckIfDrawCircleClicked(origDrawpoint);
                    }
                    if (canDraw == true)
                    {

                        // The first valid point opens the window. Example: Drawtime 2 at t=10 sets
                        // DrawTimestamp to 12 and minTime to 10.
                        if (DrawTimestamp == 0)
                        {
                            DrawTimestamp = Time.time + Drawtime;
                            minTime = Time.time;
                            maxtime = DrawTimestamp;
                        }
                        if (DrawTimestamp >= Time.time) //draw time running
                        {
                            DragIniObj(newtaggenPiece);
                            Pointpostions.Add(newtaggenPiece);
                            lastPoint = newtaggenPiece;

                            if (currentLoadAmount <= 100f)
                            {
                                // Elapsed share of the window as a percentage. At t=11 in the
                                // example above it is 50, and the bar shows 1 - 0.5 = 0.5,
                                // draining toward empty.
                                currentLoadAmount = ((Time.time - minTime) / (DrawTimestamp - minTime)) * 100;
                            }
                            loadingImage.fillAmount = (1 - (currentLoadAmount / 100)); //running filling

                        }
                        else //draw time stops
                        {
                            // The window expired while input continued. This is the same
                            // transition as a release, and the stop circle marks the last recorded
                            // point, not the current press.
                            ShowSwipeStopCircle(lastPoint);
                            canDraw = false;
                            isFirstDraw = false;
                            isCoolingdown = true;
                            CooldownTimestamp = Time.time + CoolDowntime;
                            minTime = Time.time;
                            maxtime = CooldownTimestamp;
                            currentLoadAmount = 0;
                            noSwipeImage.gameObject.SetActive(true);
                            loadingImage.fillAmount = (currentLoadAmount / 100);
                        }
                    }
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended && (canDraw || isWrongSwipe))
                {
                    // A release after a valid stroke starts cooldown. A release after a miss only
                    // re-arms the start check. A release during a cooldown or boost does nothing.
                    if (isWrongSwipe == false)
                    {
                        ShowSwipeStopCircle(lastPoint);
                        canDraw = false;
                        isFirstDraw = false;
                        isCoolingdown = true;
                        CooldownTimestamp = Time.time + CoolDowntime;
                        minTime = Time.time;
                        maxtime = CooldownTimestamp;
                        currentLoadAmount = 0;
                        noSwipeImage.gameObject.SetActive(true);
                        loadingImage.fillAmount = (currentLoadAmount / 100);
                    }
                    else
                    {
                        canDraw = true;
                        isFirstDraw = true;
                    }
                }
            }
            // Mirrors the touch logic, but runs every frame the button is held, so points are
            // sampled continuously and the window can expire mid-drag.
            if (Input.GetMouseButton(0))
            {
                Vector3 origDrawpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition); //getting the location of pieces with respect to mouse
                Vector3 newtaggenPiece = new Vector3(origDrawpoint.x, origDrawpoint.y, 0);
                if (isFirstDraw == true && canDraw == true)
                {
                    if (waitFirstSwipe)
                    {
                        waitFirstSwipe = false;
                    }
                    CheckIfDrawCircleClicked(origDrawpoint);
                }
                if (canDraw == true)
                {

                    if (DrawTimestamp == 0)
                    {
                        DrawTimestamp = Time.time + Drawtime;
                        minTime = Time.time;
                        maxtime = DrawTimestamp;
                    }
                    if (DrawTimestamp >= Time.time) //draw time running
                    {
                        DragIniObj(newtaggenPiece);
                        Pointpostions.Add(newtaggenPiece);
                        lastPoint = newtaggenPiece;

                        if (currentLoadAmount <= 100f)
                        {
                            currentLoadAmount = ((Time.time - minTime) / (DrawTimestamp - minTime)) * 100;
                        }
                        loadingImage.fillAmount = (1 - (currentLoadAmount / 100)); //running filling

                    }
                    else //draw time stops
                    {
                        ShowSwipeStopCircle(lastPoint);
                        canDraw = false;
                        isFirstDraw = false;
                        isCoolingdown = true;
                        CooldownTimestamp = Time.time + CoolDowntime;
                        minTime = Time.time;
                        maxtime = CooldownTimestamp;
                        currentLoadAmount = 0;
                        noSwipeImage.gameObject.SetActive(true);
                        loadingImage.fillAmount = (currentLoadAmount / 100);
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0) && (canDraw || isWrongSwipe))
            {
                
                // Same release rule as the touch Ended branch: a valid stroke starts the cooldown,
                // and a miss only re-arms the start check.
                if (isWrongSwipe == false)
                {
                    ShowSwipeStopCircle(lastPoint);
                    canDraw = false;
                    isFirstDraw = false;
                    isCoolingdown = true;
                    CooldownTimestamp = Time.time + CoolDowntime;
                    minTime = Time.time;
                    maxtime = CooldownTimestamp;
                    currentLoadAmount = 0;
                    noSwipeImage.gameObject.SetActive(true);
                    loadingImage.fillAmount = (currentLoadAmount / 100);
                }
                else
                {
                    canDraw = true;
                    isFirstDraw = true;
                }
            }
        }
    }
         

    /// <summary>
    /// Places the stop circle 1 unit right of pos and hides the start circle, so at most one circle
    /// is visible. The second-swipe tutorial appears only for the very first stop circle.
    /// </summary>
    public void ShowSwipeStopCircle(Vector3 pos)
    {
        pos.x = pos.x +1f;
        pos.z = SwipeCircleZindex;
        SwipeStart.SetActive(false);
        SwipeStop.SetActive(true);
        SwipeStop.transform.position = pos;

        stopCircleShowCount++;
        if (stopCircleShowCount == 1)
        {
            TutorialManager.instance.ShowSecondSwipeTut();
        }
    }
    /// <summary>
    /// Places the start circle, 1 unit right of pos unless onPlayer is true, and hides the stop
    /// circle. Because Start's call is showing 1, the tutorial fires on showing 2, the first after
    /// a cooldown or boost; CheckIfDrawCircleClicked hides it while the count is still 2.
    /// </summary>
    public void ShowSwipeStartCircle(Vector3 pos, bool onPlayer = false)
    {
        if (onPlayer == false)
        {
            pos.x = pos.x + 1f;
        }
        pos.z = SwipeCircleZindex;
        SwipeStart.SetActive(true);
        SwipeStop.SetActive(false);
        SwipeStart.transform.position = pos;

        startCircleShowCount++;
        if (startCircleShowCount == 2)
        {
            TutorialManager.instance.ShowSecondSwipe2Tut();
        }
    }

    /// <summary>
    /// Creates the follower from objectins on first use, then reactivates it, since PlayerBoosting
    /// hides it, and moves it to pos.
    /// </summary>
    public void DragIniObj(Vector3 pos)
    {
        if (grabbed == null)
        {
            grabbed = Instantiate(objectins, pos, Quaternion.identity);
        }
        grabbed.gameObject.SetActive(true);
        grabbed.transform.position = pos;
    }

    /// <summary>
    /// Decides whether a stroke may start. A raycast with a zero direction tests only the given
    /// point, returning the collider under it. A hit tagged SwipepointStart while the game is
    /// unpaused arms drawing. Anything else, including any hit while paused, marks a wrong swipe
    /// and blocks drawing until release.
    /// </summary>
    public void CheckIfDrawCircleClicked(Vector3 pos)
    {
        Vector2 checkPos = new Vector2(pos.x, pos.y);

        RaycastHit2D hit = Physics2D.Raycast(checkPos, Vector2.zero, float.PositiveInfinity);
        
        if (hit && GamePlayController.instance.IsGamePaused == false) 
        {
            if (hit.transform.gameObject.tag == "SwipepointStart")
            {
                // Clearing isFirstDraw stops further hit tests for the rest of this stroke.
                canDraw = true;
                isFirstDraw = false;
                isWrongSwipe = false;


                if (startCircleShowCount == 2)
                {
                    TutorialManager.instance.HideSecondSwipe2Tut2();
                }
            }
            else
            {
                canDraw = false;
                isWrongSwipe = true;
            }
        }
        else
        {
            canDraw = false;
            isWrongSwipe = true;
        }
    }
}
