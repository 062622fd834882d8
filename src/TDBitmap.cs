/// <summary>
/// Holds the sprite transform modes: unchanged, or flipped vertically.
/// </summary>
public class TDBitmap
{
    public enum TransformModes
    {
        D0,
        D1_FlippedVertical
    }
}
