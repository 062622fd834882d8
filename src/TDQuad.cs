using UnityEngine;

public class TDQuad : MonoBehaviour
{
    public enum Anchors
    {
        D8
    }

    public Anchors Anchor;
    // Size in world units.
    public Vector2 WorldSize = Vector2.one;
}
