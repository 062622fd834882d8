/*
 * Scales the object's y by its current distance from a fixed anchor point over the distance at
 * Start, keeping its starting scale otherwise. Start picks the anchor point: the anchor
 * transform's position, else a point one TDQuad world height below along the object's local y,
 * else the object's position dropped to y 0.
 */
using UnityEngine;

public class EKSquashSprings : MonoBehaviour {

    public Transform anchor;
    /// <summary>
    /// Captured once in Start; later movement of anchor is not followed.
    /// </summary>
    Vector3 anchorPos;
    
    float normDist;
    Vector3 defaultScale;

    public float GetDist()
    {
        Vector3 offset = transform.position - anchorPos;
        return offset.magnitude;
    }

	// Use this for initialization
	void Start () 
    {

        if (anchor != null)
        {
            anchorPos = anchor.position;
        }
        else
        {
            TDQuad quad = GetComponent<TDQuad>();

            if(quad != null)
            {
                anchorPos = transform.TransformPoint(new Vector3(0f, -quad.WorldSize.y, 0f));
            }
            else
            {
                anchorPos = transform.position;
                anchorPos.y = 0;
            }
        }

        normDist = GetDist();
        defaultScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () 
    {

        float dist = GetDist();
        // For example, a start distance of 2 and a current distance of 3 give 1.5 times the
        // default y scale.
        float normDelta = dist / normDist;

        Vector3 scale = defaultScale;
        scale.y *= normDelta;
        transform.localScale = scale;
	}
}
