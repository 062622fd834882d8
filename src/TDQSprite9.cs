/// <summary>
/// A TDQuad with a transform mode that can flip it.
/// </summary>
public class TDQSprite9 : TDQuad
{
    public TDBitmap.TransformModes TransformMode;
}
