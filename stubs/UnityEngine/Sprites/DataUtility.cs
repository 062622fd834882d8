// Stand-in for the Unity engine (not rebuilt): texture coordinates of a sprite.
namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        public static Vector4 GetOuterUV(Sprite sprite) => UV(sprite, 0, 0, 0, 0);

        public static Vector4 GetInnerUV(Sprite sprite) => UV(sprite, sprite.border.x, sprite.border.y, sprite.border.z, sprite.border.w);

        static Vector4 UV(Sprite s, float left, float bottom, float right, float top)
        {
            Rect r = s.rect;
            float w = s.texture.width, h = s.texture.height;
            return new Vector4((r.xMin + left) / w, (r.yMin + bottom) / h, (r.xMax - right) / w, (r.yMax - top) / h);
        }
    }
}
