// Replacement for the GoKit tween library (no registry serves it): the tween base callers hold.
public abstract class AbstractGoTween
{
    /// <summary>
    /// Stops the tween where it is.
    /// </summary>
    public abstract void destroy();
}
