/*
 * Holds a flag that is set once ragdoll updates stop and is never cleared here. Also finds the
 * scoring component on the same object.
 */
using UnityEngine;

public class EKMan : MonoBehaviour
{
    public bool ragdollUpdatesStopped;

    public void StopRagdollUpdates()
    {
        ragdollUpdatesStopped = true;
    }

    public EKEvelStateAndScoring GetEvelStateAndScoring()
    {
        return GetComponent<EKEvelStateAndScoring>();
    }
}
