/// <summary>
/// TimeCountDown display: hours:minutes:seconds or minutes:seconds.
/// </summary>
public enum COUNTER_TYPE
{
    HMS,
    MS
}

/// <summary>
/// Direction UITweenGlue plays its next tween in.
/// </summary>
public enum PlayType
{
    FORWARD,
    REVERSE
}

/// <summary>
/// The lifecycle message on which LifeCycleEventTrigger runs its callbacks; SOFT_CLOSE is the app
/// being paused and BROUGHT_UP its resuming.
/// </summary>
public enum LifeCycleEvent
{
    ENABLE,
    DISABLE,
    SOFT_CLOSE,
    BROUGHT_UP
}
