/*
 * Stretches and rotates a graphic to span a DistanceJoint2D. The graphic sits on the joint's own
 * anchor, its local up points at the connected anchor, and its y scale is the current anchor
 * distance over the distance captured at Start.
 */
using UnityEngine;

public class EKSquashJoint : MonoBehaviour 
{
    public DistanceJoint2D joint;

    public float normDist;

    public Vector3 up;

    public Vector3 defaultScale;

    public bool scaleGraphic = true;

    void GetPositions(out Vector2 p1, out Vector2 p2)
    {
        // connectedAnchor is local to the connected body when there is one, and a world point
        // otherwise.
        if(joint.connectedBody != null)
        {
            p1 = joint.connectedBody.transform.TransformPoint(joint.connectedAnchor);
        }
        else
        {
            p1 = joint.connectedAnchor;
        }
        p2 = joint.transform.TransformPoint(joint.anchor);
    }

	// Use this for initialization
	void Start () 
    {
        Vector2 a, b;
        GetPositions(out a, out b);
        normDist = (a - b).magnitude;
        defaultScale = transform.localScale;

	}
	
	// Update is called once per frame
	void Update () 
    {
        Vector2 p1, p2;
        
        GetPositions(out p1, out p2);


        // Offset
        Vector3 offset = p1 - p2;
        Debug.DrawLine(p1, p2);

        float dist = offset.magnitude;
        float angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;

        // Atan2 gives the angle of the x axis, so subtracting 90 degrees points local up along the
        // offset.
        transform.rotation = Quaternion.Euler(0, 0, angle - 90f);

        if (scaleGraphic)
        {
            // Scale along the y
            float nDist = dist / normDist;
            // The x and z scales are reset to 1. For example, a rest distance of 2 and a current
            // distance of 1.5 give a y scale of 0.75.
            transform.localScale = new Vector3(1, nDist, 1);
        }  

        Vector3 pos = transform.position;
        // z is kept, so the graphic stays at its own depth.
        pos.x = p2.x;
        pos.y = p2.y;
        transform.position = pos;
	}
}
