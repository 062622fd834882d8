/*
 * The obstacle kinds; their numbers index LevelDef.ObstaclesJumped.
 */
using UnityEngine;

public class JumpObstacles : MonoBehaviour
{
    public enum JumpObstacleType
    {
        cars,
        buses,
        trucks
    }
}
