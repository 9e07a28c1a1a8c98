/// <summary>
/// Int-backed gender values where None is -1, so Male and Female start at zero.
/// </summary>
public enum VungleGender : int {
    None = -1,
    Male = 0,
    Female = 1,
}
