/*
 * Slides the position transform so its local y tracks follow, and plays the front suspension sound
 * while it is compressed. Start stores a rest distance from position to a point suspensionLength
 * along transform.up. Each LateUpdate compares the current distance with that rest distance.
 */
using UnityEngine;

public class EKSlideSuspension : MonoBehaviour 
{
    public Transform follow;
    public Transform position;

    Vector3 curPosition;

    float normDist;
    
    /// <summary>
    /// Distance along transform.up to the reference point that compression is measured from.
    /// </summary>
    const float suspensionLength = 0.5f;

	// Use this for initialization
	void Start () {
        curPosition = position.localPosition;
        Vector3 far = transform.position + transform.up * suspensionLength;
        // Rest distance; a value of 0 turns the sound check off in LateUpdate.
        normDist = (position.position - far).magnitude;        
	}
	
	// Update is called once per frame
	void LateUpdate () {

        Vector3 localPos = transform.InverseTransformPoint(follow.transform.position);
        // Only y tracks follow, in this object's local frame; x and z keep their starting values.
        curPosition.y = localPos.y;
        position.localPosition = curPosition;

        if (normDist != 0)
        {
            Vector3 far = transform.position + transform.up * suspensionLength;

            Vector3 offset = position.position - far;
            float dist = offset.magnitude;

            float normDelta = dist / normDist;

            // Below 80% of rest length the sound fires; intensity is 0.5 at 0.8 and 1 at 0.4 and
            // reaches 1.25 at 0.2.
            if (normDelta < 0.8f)
            {
                // Posted every LateUpdate while compressed; for example, a ratio of 0.6 gives
                // intensity 0.75.
                Fabric.EventManager.Instance.SetParameter("FrontSuspension", "Intensity", 1.0f - (normDelta - 0.4f) * 1.25f, this.gameObject);
                Fabric.EventManager.Instance.PostEvent("FrontSuspension", Fabric.EventAction.PlaySound, null, this.gameObject);
            }
        }
	}
}
