/// <summary>
/// The states that EKBackground.TransitionToState can record.
/// </summary>
public enum EKBackgroundBarState
{
    none,
    top,
    bottom
}
