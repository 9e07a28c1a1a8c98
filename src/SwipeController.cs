/*
 * Drives the player each unpaused frame. It walks the player in StateManager.walkDirection unless
 * a cut is active, ends a cut once its timer passes GameController.PlayerIsCuttingDuration, and
 * turns quick horizontal touch swipes into a turn and a slash. Swipe raises isPlayerCutting, which
 * stops walking until Update's timer clears it.
 */
using UnityEngine;

public class SwipeController : MonoBehaviour
{
    Vector2 fingerStartPos = Vector2.zero;
    float timerCut = 0;
    /// <summary>
    /// A swipe must cover more than 50 screen pixels and finish within 0.5 s of its touch start.
    /// </summary>
    float minSwipeDist = 50.0F;
    float maxSwipeTime = 0.5F;
    float fingerStartTime;
    bool isSwipe;
    PlayerScript playerscript;

    void Start()
    {
        playerscript = GameObject.Find(GameController.Instance.getPlayerName()+"(Clone)").GetComponent<PlayerScript>();

        if (GameController.Instance.GetGameControlDevicePrefs() == "swipe")
        {
            StateManager.playerState = PlayerState.WALK;
        }
        // playerState becomes WALK only in swipe mode, but walking always starts to the right and
        // hits always start as horizontal.
        StateManager.walkDirection = WalkDirection.RIGHT;
        StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;


    }

    void Update()
    {
        if (StateManager.state != GameState.PAUSED)
        {

            if (GameController.isPlayerCutting)
            {
                // Example: with a 0.3 s duration at 60 fps, the flag clears on about the 19th
                // frame, and timerCut resets for the next cut.
                timerCut += Time.deltaTime;
                if (StateManager.playerState != PlayerState.SLASH && timerCut > GameController.PlayerIsCuttingDuration)
                {
                    GameController.isPlayerCutting = false;
                    timerCut = 0;
                }
            }   

            // Walking and its animation are pushed every frame while the player is not cutting;
            // PlayerWalk gets the int value of the direction enum.
            if (StateManager.playerState != PlayerState.SLASH && !GameController.isPlayerCutting)
            {
                playerscript.PlayerWalk((int)StateManager.walkDirection);
                AnimationStateController.Instance.sendIntValueToPlayerAnimation((int)PlayerState.WALK);
            }


            if (Input.touchCount > 0)
            {
                // All fingers share one start position and start time, so a second finger's Began
                // overwrites the first.
                foreach (Touch touch in Input.touches)
                {
                    switch (touch.phase)
                    {

                        case TouchPhase.Began:
                            isSwipe = true;
                            fingerStartTime = Time.time;
                            fingerStartPos = touch.position;
                            break;
                        case TouchPhase.Canceled:
                            isSwipe = false;
                            break;
                        case TouchPhase.Ended:
                            float gestureTime = Time.time - fingerStartTime;
                            float gestureDist = (touch.position - fingerStartPos).magnitude;

                            // Example: 200 px in 0.3 s is a swipe, while 200 px in 0.6 s or 30 px
                            // in 0.1 s is not.
                            if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                            {
                                Vector2 direction = touch.position - fingerStartPos;
                                Vector2 swipeType = Vector2.zero;

                                // The larger axis wins and ties go vertical. Mathf.Sign gives ±1,
                                // so swipeType is a unit vector such as (1,0) or (0,-1).
                                if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                                {
                                    swipeType = Vector2.right * Mathf.Sign(direction.x);
                                }
                                else
                                {
                                    swipeType = Vector2.up * Mathf.Sign(direction.y);
                                }

                                Swipe(swipeType, touch.position.x);


                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Left and right swipes turn the player, set walkDirection and start a cut. playerState ends
    /// as WALK after each one, so the cut ends through Update's timer.
    /// </summary>
    void Swipe(Vector2 swipetype,float touchPositionX)
    {


        if (swipetype.x == 1)
        {
           
            playerscript.PlayerTurnRight();
            StateManager.walkDirection = WalkDirection.RIGHT;
            GameController.isPlayerCutting = true;
            StateManager.playerState = PlayerState.SLASH;
            if(StateManager.playerState == PlayerState.SLASH && GameController.isPlayerCutting)
            {
                // The value sent is the int of the direction last stored by a SpyScript or
                // WeaponScript hit.
                AnimationStateController.Instance.sendIntValueToPlayerAnimation((int)StateManager.weaponComingDirection);
                             
                StateManager.playerState = PlayerState.IDLE;


            }
            StateManager.playerState = PlayerState.WALK;

        } 
        
        if (swipetype.x == -1)
        {
            playerscript.PlayerTurnLeft();
            StateManager.walkDirection = WalkDirection.LEFT;
            GameController.isPlayerCutting = true;
            StateManager.playerState = PlayerState.SLASH;
            if (StateManager.playerState == PlayerState.SLASH && GameController.isPlayerCutting)
            {
                AnimationStateController.Instance.sendIntValueToPlayerAnimation((int)StateManager.weaponComingDirection);

                StateManager.playerState = PlayerState.IDLE;

            }
            StateManager.playerState = PlayerState.WALK;


        }
        if (swipetype.y == 1)
        {


        }
        if (swipetype.y == -1)
        {

        }

    }
}
