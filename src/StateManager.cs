/*
 * Static game-wide state that other scripts read and write directly, with no instance needed.
 */
using UnityEngine;

public class StateManager : MonoBehaviour {


    public static GameState state;
    public static MenuState menuState;
    public static PressState pressState;
    public static PlayerState playerState;
    public static WalkDirection walkDirection;
    public static WeaponComingDirection weaponComingDirection;

}
