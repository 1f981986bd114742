/// <summary>
/// Lists the lifecycle states of a game event; NONE is the default value.
/// </summary>
public enum EGameEventStates
{
    NONE,
    WAITING,
    RUNNING,
    FINISHED
}
