/*
 * Shared counts of rings of fire jumped through and knocked over.
 */
using UnityEngine;

public class LevelRingOfFire : MonoBehaviour
{
    public static int RingsOfFireJumpedThrough, RingsOfFireKnockedOver;
}
