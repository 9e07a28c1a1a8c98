/// <summary>
/// Two game states, in declared order: playing and paused.
/// </summary>
public enum GameState {
    PLAYING,
    PAUSED,
}
