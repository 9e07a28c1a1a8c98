/// <summary>
/// Int-backed coordinate choices: screen values 0–3 and local values 4–7, each in pixels,
/// normalized units, centimetres or inches.
/// </summary>
public enum TouchCoordSys : int {
    SCREEN_PX = 0,
    SCREEN_NORMALIZED = 1,
    SCREEN_CM = 2,
    SCREEN_INCH = 3,
    LOCAL_PX = 4,
    LOCAL_NORMALIZED = 5,
    LOCAL_CM = 6,
    LOCAL_INCH = 7,
}
