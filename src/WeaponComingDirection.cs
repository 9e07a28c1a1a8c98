/// <summary>
/// A slash sends the value to the player animator as "Direction".
/// </summary>
public enum WeaponComingDirection {
    HORIZONTAL = 2,
    VERTICAL = 3,
}
