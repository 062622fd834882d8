/*
 * Keeps flip, crash, jump, wheelie, air and height records as statics shared by all instances.
 * Only acceleratorLiftedTime belongs to each instance, and TimeAcceleratorLifted returns it
 * unchanged.
 */
using UnityEngine;

public class EKEvelStateAndScoring : MonoBehaviour
{
    public static float ForwardFlips, BackwardFlips, MostFlipsInOneSuccessfulJump;
    public static float TotalCrashedDistance, LongestCrashedDistance;
    public static float LongestSuccessfulJump, TotalDistanceJumped;
    public static float LongestSuccessfulWheelie, TotalWheelieTime;
    public static float LongestAirTime, TotalAirTime;
    public static float GreatestHeightReached, BiggestFallSurvived;

    public float acceleratorLiftedTime;

    public float TimeAcceleratorLifted()
    {
        return acceleratorLiftedTime;
    }
}
