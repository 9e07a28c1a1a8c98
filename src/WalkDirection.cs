/// <summary>
/// The sign is the step direction that PlayerWalk takes.
/// </summary>
public enum WalkDirection {
    RIGHT = 1,
    LEFT = -1,
}
