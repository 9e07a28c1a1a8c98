/*
 * Turns arrow keys, or an on-screen stick and slash zone, into player movement, animation values
 * and the shared StateManager state each frame. Start finds the spawned player's script and resets
 * the state; Update first expires the cutting flag, then reads the keyboard when GameController
 * says one is in use, otherwise the stick, and handles the slash zone last. Checks on playerState
 * keep a walk from overriding a slash and idle from interrupting a cut.
 */
using UnityEngine;

public class JoystickController : MonoBehaviour 
{
	// Helper for dealing with finger based joysticks and screen buttons
	public const int STICK_WALK=0;		// Sticks slots
	
	public const int ZONE_BTNSLASH=0;	// Zone slots
	
	public TouchController ctrl; 		// A TouchController that must be attached to our camera
	
	float timerCut = 0.0f;
	private PlayerScript playerscript;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// Unity names an instantiated object after its source plus "(Clone)", which matches what
		// LevelController.SpawnPlayer creates from the player name; the lookup needs that object
		// to exist already.
		playerscript = GameObject.Find(GameController.Instance.getPlayerName()+"(Clone)").GetComponent<PlayerScript>();
		StateManager.playerState = PlayerState.IDLE;
		StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{
		// The cutting flag clears only once PlayerIsCuttingDuration seconds have passed and the
		// state is not SLASH; a touch slash leaves the state IDLE, so then the duration alone
		// decides.
		if(GameController.isPlayerCutting)
		{
			timerCut += Time.deltaTime;
			if(StateManager.playerState != PlayerState.SLASH && timerCut > GameController.PlayerIsCuttingDuration)
			{
				GameController.isPlayerCutting = false;
				timerCut = 0.0f;
			}
		}
		
		// A held arrow walks one footstep per frame; PlayerWalk looks only at the sign, so -1
		// turns the player left and 1 turns it right before moving.
		if(GameController.Instance.KEYBOARD_IN_USE)
		{
			if(Input.GetKey(KeyCode.LeftArrow))
			{
				playerscript.PlayerWalk(-1);
				if(StateManager.playerState != PlayerState.SLASH && StateManager.playerState != PlayerState.WALK)
				{
					AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) PlayerState.WALK);
					StateManager.playerState = PlayerState.WALK;	
				}
			}
			// Releasing an arrow returns a walking, non-cutting player to IDLE and stops the move
			// loop if it is playing.
			if(Input.GetKeyUp(KeyCode.RightArrow))
			{
				if(StateManager.playerState != PlayerState.SLASH && StateManager.playerState == PlayerState.WALK && !GameController.isPlayerCutting)
				{
					AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) PlayerState.IDLE);
					StateManager.playerState = PlayerState.IDLE;
				}
					
				if(SoundEffectManager.Instance.playerMoveAudioSource.isPlaying)
				{
					SoundEffectManager.Instance.StopPlayerMoveSound();	
				}
			}
			if(Input.GetKeyUp(KeyCode.LeftArrow))
			{
				if(StateManager.playerState != PlayerState.SLASH && StateManager.playerState == PlayerState.WALK && !GameController.isPlayerCutting)
				{
					AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) PlayerState.IDLE);
					StateManager.playerState = PlayerState.IDLE;
				}
					
				if(SoundEffectManager.Instance.playerMoveAudioSource.isPlaying)
				{
					SoundEffectManager.Instance.StopPlayerMoveSound();	
				}
			}
			if(Input.GetKey(KeyCode.RightArrow))
			{
				playerscript.PlayerWalk(1);
				if(StateManager.playerState != PlayerState.SLASH && StateManager.playerState != PlayerState.WALK)
				{
					AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) PlayerState.WALK);
					StateManager.playerState = PlayerState.WALK;	
				}
			}	
		}

		if(ctrl != null)
		{
			TouchStick stick = ctrl.GetStick(STICK_WALK);
			TouchZone slashZone = ctrl.GetZone(ZONE_BTNSLASH);
			
			if(!GameController.Instance.KEYBOARD_IN_USE)
			{
				if(stick.Pressed()) // Is it pressed at all?
				{				
					Vector3 pos = stick.GetVec3d(false,0.0f); // Note that this stick returns X and Z instead of X and Y
					// Only the sign of pos.x matters to PlayerWalk, so stick tilt does not change
					// the step length, and a value of exactly 0 takes the left-facing branch.
					playerscript.PlayerWalk(pos.x);
					
					if(StateManager.playerState != PlayerState.SLASH && StateManager.playerState != PlayerState.WALK)
					{
						AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) PlayerState.WALK);
						StateManager.playerState = PlayerState.WALK;	
					}
					
					if(!SoundEffectManager.Instance.playerMoveAudioSource.isPlaying)
					{
						SoundEffectManager.Instance.PlayPlayerMoveSound();
					}					
				}
				else
				{
					if(!GameController.isPlayerCutting)
					{
						AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) PlayerState.IDLE);
						StateManager.playerState = PlayerState.IDLE;
					}
					if(SoundEffectManager.Instance.playerMoveAudioSource.isPlaying)
					{
						SoundEffectManager.Instance.StopPlayerMoveSound();	
					}
				}
			}
			else
			{
				// With a keyboard in use the stick is disabled every frame, but the slash zone
				// below still works.
				stick.Enable(false);
			}
			
			
			// A slash press sets the cutting flag, sends the current weapon direction value to the
			// animator and puts the state straight back to IDLE; the flag stays true until the
			// timer at the top of Update clears it.
			if (slashZone.UniPressed()) 
			{
				GameController.isPlayerCutting = true;
				StateManager.playerState = PlayerState.SLASH;
				if(StateManager.playerState == PlayerState.SLASH && GameController.isPlayerCutting)
				{
					AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) StateManager.weaponComingDirection);
					StateManager.playerState = PlayerState.IDLE;
				}
			}
			else
			{
				if(StateManager.playerState != PlayerState.SLASH && StateManager.playerState != PlayerState.WALK && !GameController.isPlayerCutting)
				{
					AnimationStateController.Instance.sendIntValueToPlayerAnimation((int) PlayerState.IDLE);
					StateManager.playerState = PlayerState.IDLE;
				}
			}
		}
		
	} 
	
}
