/*
 * OnValidate copies the assigned sprite's inner and outer UV rectangles into fields for viewing.
 */
using UnityEngine;
using UnityEngine.Sprites;

public class UtilsShowBounds : MonoBehaviour {
    public Sprite sprite;
    public Vector4 inner, outer;

    void OnValidate() {
        if (sprite != null) {
            inner = DataUtility.GetInnerUV(sprite);
            outer = DataUtility.GetOuterUV(sprite);
        }
    }
}
