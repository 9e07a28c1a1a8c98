/// <summary>
/// IDLE and WALK are sent to the player animator as "Direction".
/// </summary>
public enum PlayerState {
    IDLE = 0,
    WALK = 1,
    SLASH,
}
