/*
 * Rear counterpart of the suspension scripts. It sits on follow, turns so its local up points at
 * lookAt, stretches y by the current distance over the rest distance, and posts the RearSuspension
 * sound below 80% of the rest distance.
 */
using UnityEngine;

public class EKSquashSuspension : MonoBehaviour {
    public Transform lookAt;

    public float normDist;

    public Transform follow;
    public Vector3 up;

    public bool scaleGraphic = true;

	// Use this for initialization
	void Start () 
    {
        // Rest length is measured from this object's own position at Start, not from follow.
        normDist = (lookAt.position - transform.position).magnitude;
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // Offset
        Vector3 offset = lookAt.position - follow.position;
        Debug.DrawLine(lookAt.position, follow.position);

        float dist = offset.magnitude;
        float angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;

        // Subtracting 90 degrees from the x-axis angle points local up at lookAt.
        transform.rotation = Quaternion.Euler(0, 0, angle - 90f);

        if (scaleGraphic)
        {
            // Scale along the y
            float nDist = dist / normDist;
            transform.localScale = new Vector3(1, nDist, 1);
            if (nDist < 0.8f)
            {
                // Same curve as the front suspension: a ratio of 0.6 gives intensity 0.75, and
                // this is posted every frame while compressed and scaleGraphic is set.
                Fabric.EventManager.Instance.SetParameter("RearSuspension", "Intensity", 1.0f - (nDist - 0.4f) * 1.25f, this.gameObject);
                Fabric.EventManager.Instance.PostEvent("RearSuspension", Fabric.EventAction.PlaySound, null, this.gameObject);
            }
        }  

        // Position is set last, so the rotation and scale above are computed from follow's
        // position, not this object's.
        transform.position = follow.position;
	}
}
