/*
 * Draws a stretched shadow sprite under an object, cloned from the "DynamicShadow" resource and
 * parented under one shared "Dynamic Shadows" object. Setup runs on Start and whenever a group
 * parent marks a child as grouped: it picks the bounds sources and creates a shadow unless the
 * object is grouped. Each LateUpdate measures bounds (for a group parent, the union of its other
 * members), and SetFromBound moves the shadow to the bounds' centre x and scales it: width from
 * the horizontal extent, length shrinking as the bounds' bottom rises toward maxHeight. Colour is
 * the level's shadow colour times the tutorial fade colour, refreshed on each fade event while
 * enabled.
 */
using UnityEngine;

public class EKShadow : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every instance: the first Setup that finds these null loads the
    /// resource, computes defaultScale and creates the parent object.
    /// </summary>
    static GameObject baseShadow;
    static GameObject dynamicShadowsParent;

    /// <summary>
    /// Multipliers on the computed shadow: x widens it and y lengthens it.
    /// </summary>
    public Vector2 size = Vector2.one;
    /// <summary>
    /// When above zero, GetBound uses a cube of this radius around the transform instead of
    /// renderer or collider bounds.
    /// </summary>
    public float radius;

    public Collider2D shadowCollider;
    public Renderer shadowRenderer;

    /// <summary>
    /// groupChildren makes this object draw one shadow for all EKShadow children; isGrouped marks a
    /// child whose own shadow is suppressed.
    /// </summary>
    public bool groupChildren;
    public bool isGrouped;
    EKShadow[] group;

    /// <summary>
    /// Setting this reruns Setup, which destroys any shadow the child has already created.
    /// </summary>
    bool IsGrouped
    {
        get { return isGrouped; }
        set
        {
            isGrouped = value;
            Setup();
        }
    }

    void Start()
    {
        Setup();
    }

    GameObject shadow;
    Renderer r;

    void Setup()
    {
        // Find all children to be treated as a group
        if (groupChildren && group == null)
        {
            // The result includes this component itself, so both this loop and LateUpdate skip it.
            group = GetComponentsInChildren<EKShadow>();
            foreach (EKShadow child in group)
            {
                if (child != this)
                    child.IsGrouped = true;
            }
        }

        // Create prefabs
        if (baseShadow == null)
        {
            baseShadow = Resources.Load<GameObject>("DynamicShadow");
            Vector2 size = baseShadow.GetComponent<Renderer>().bounds.extents;

            // Extents are half sizes, so this factor turns a target half-width into the target's
            // full width. With sprite extents 0.5 the factor is 2, and target extents of 1.5 then
            // give an x scale of 3, a width of 3.
            defaultScale.x = 1f / size.x;
            defaultScale.y = 1;
        }
        if (dynamicShadowsParent == null)
        {
            dynamicShadowsParent = new GameObject("Dynamic Shadows");
        }

        // look for bounds on renderer
        r = GetComponent<Renderer>();

        // Falls back to this object's own renderer and collider when none is assigned; GetBound
        // prefers the renderer.
        if (shadowRenderer == null)
            shadowRenderer = GetComponent<Renderer>();

        if (shadowCollider == null)
        {
            shadowCollider = GetComponent<Collider2D>();
        }

        // create shadow
        if (isGrouped)
        {
            // A grouped child draws no shadow; the group parent's shadow covers it.
            if (shadow)
            {
                Destroy(shadow);
                shadow = null;
            }
        }
        else if (baseShadow != null)
        {
            // A shadow is made only when there is some source of bounds, or when this object owns
            // a group.
            if (r != null || shadowCollider != null || groupChildren)
            {
                shadow = (GameObject)GameObject.Instantiate(baseShadow);
                shadow.SetActive(true);
                shadow.transform.parent = dynamicShadowsParent.transform;
            }
        }

        SetColor();

    }

    void FadeChanged(float fade)
    {
        SetColor();
    }

    /// <summary>
    /// Disabling hides the shadow instead of destroying it and stops listening for fade changes;
    /// OnEnable reverses both and reapplies the colour.
    /// </summary>
    void OnDisable()
    {
        if (shadow)
        {
            shadow.SetActive(false);
        }
        EKTutorialFade.onSetFade -= FadeChanged;
    }
    void OnEnable()
    {
        if (shadow)
        {
            shadow.SetActive(true);
        }
        EKTutorialFade.onSetFade += FadeChanged;
        SetColor();
    }

    public void SetColor()
    {

        // The colour stays unchanged when there is no shadow, no SpriteRenderer on it, or no
        // current level setup.
        if (shadow != null)
        {
            SpriteRenderer ren = shadow.GetComponent<SpriteRenderer>();
            if (ren != null)
            {
                if (LevelMgr.CurrentLevelSetup != null)
                {
                    Color col = LevelMgr.CurrentLevelSetup.ShadowColour * EKTutorialFade.CurFadeCol;
                    ren.color = col;
                }
            }
        }
    }
    void OnDestroy()
    {
        if (shadow)
        {
            Destroy(shadow);
        }
    }

    void LateUpdate()
    {
        // Grouped children have no shadow, so they stop here.
        if (!shadow) return;
        // If we're grouping children, get the combined bounds of the group

        if (groupChildren)
        {
            Bounds b = new Bounds();

            // The first member's bounds seed the union, because encapsulating into a default
            // Bounds would pull the origin into it.
            bool first = true;
            for (int i = group.Length - 1; i >= 0; i--)
            {
                if (group[i] != this)
                {
                    if (first)
                    {
                        b = group[i].GetBound();
                        first = false;
                    }
                    else
                    {
                        b.Encapsulate(group[i].GetBound());
                    }
                }
            }

            // A group with no other members leaves the shadow where it was.
            if (!first)
            {
                SetFromBound(b);
            }
        }
        else if (!isGrouped)
        {
            Bounds b = GetBound();
            SetFromBound(b);
        }
    }


    Bounds GetBound()
    {
        Bounds b;
        // An explicit radius wins over renderer and collider bounds; the size is its diameter.
        if (radius > 0)
        {
            // A Bounds size is its full width, hence twice the radius.
            b = new Bounds(transform.position, new Vector3(radius, radius, radius) * 2);
        }
        else if (shadowRenderer != null)
            b = shadowRenderer.bounds;
        else if (shadowCollider != null)
            b = shadowCollider.bounds;
        else
        {
            b = GetComponent<Renderer>().bounds;
        }
        return b;
    }

    /// <summary>
    /// World height of a bounds bottom at which the shadow shrinks to nothing.
    /// </summary>
    static float maxHeight = 1.0f;
    static Vector2 defaultScale;

    void SetFromBound(Bounds b)
    {
        if (shadow)
        {
            // Only x follows the object; the shadow keeps its own y and z.
            Vector3 pos = shadow.transform.position;
            pos.x = b.center.x;
            shadow.transform.position = pos;

            Vector3 scale = Vector3.one;

            // The bottom of the bounds above y = 0, clamped at 0, becomes the gap below maxHeight.
            // A bottom at 0.25 gives 0.75 and a y scale of 0.75 × size.y, and a bottom at or above
            // 1 gives a y scale of 0.
            float height = b.center.y - b.extents.y;
            if (height < 0)
                height = 0;

            height = maxHeight - height;

            if (height < 0)
                height = 0;

            scale.y = defaultScale.y * size.y * height / maxHeight;
            scale.x = defaultScale.x * (b.extents.x) * size.x;

            shadow.transform.localScale = scale;
        }
    }
}
