/*
 * Holds an automatic input value and a flag that enables it, for other code to read.
 */
using UnityEngine;

public class EKBike : MonoBehaviour
{
    public float autoInput;
    public bool autoInputEnabled;
}
