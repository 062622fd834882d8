// Replacement for the GoKit tween library (no registry serves it): the easing curves in use.
public enum GoEaseType
{
    Linear,
    CubicInOut
}
