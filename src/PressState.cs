/// <summary>
/// No member of it is used yet.
/// </summary>
public enum PressState {
}
