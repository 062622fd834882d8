/*
 * Keeps the last background bar state asked for in a shared static field.
 */
using UnityEngine;

public class EKBackground : MonoBehaviour
{
    public static EKBackgroundBarState CurrentState;

    public static void TransitionToState(EKBackgroundBarState state)
    {
        CurrentState = state;
    }
}
