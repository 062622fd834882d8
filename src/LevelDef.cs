/// <summary>
/// One level's best trophy, plus static obstacle counts shared by all levels and indexed by
/// obstacle type.
/// </summary>
[System.Serializable]
public class LevelDef
{
    public enum Trophies
    {
        None,
        Bronze,
        Silver,
        Gold
    }

    public Trophies BestTrophy;

    // One count per JumpObstacles.JumpObstacleType.
    public static int[] ObstaclesJumped = new int[3];

    public static int GetObstaclesJumped(JumpObstacles.JumpObstacleType type)
    {
        return ObstaclesJumped[(int)type];
    }
}
