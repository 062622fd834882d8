// Stand-in for the Unity engine (not rebuilt): draws a sprite; only its bounds are computed.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override Bounds bounds
        {
            get
            {
                if (sprite is null) return base.bounds;
                Vector3 s = transform.lossyScale;
                float u = sprite.pixelsPerUnit;
                var size = new Vector3(Mathf.Abs(sprite.rect.width / u * s.x), Mathf.Abs(sprite.rect.height / u * s.y), 0);
                return new Bounds(transform.position, size);
            }
        }
    }
}
