/*
 * Links the rider and bike components, reached through EKGame.Evel.
 */
using UnityEngine;

public class EKEvel : MonoBehaviour
{
    public EKMan Man;
    public EKBike Bike;
}
