// Stand-in for the support chat service (not rebuilt): logs and counts feedback requests.
using UnityEngine;

public class EKHelpShift : MonoBehaviour
{
    public int feedbackRequests;

    public void DoFeedback()
    {
        Debug.Log("Support feedback requested");
        feedbackRequests++;
    }
}
