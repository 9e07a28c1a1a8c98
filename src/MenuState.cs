/// <summary>
/// Three menu states, numbered zero to two in declared order.
/// </summary>
public enum MenuState {
    INTHEMENU,
    LEVELSTART,
    LEVELRESTART_OLABILIR,
}
