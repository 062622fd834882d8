/*
 * Keeps a shared count of completed loop-the-loops.
 */
using UnityEngine;

public class LevelLoopTheLoopTrigger : MonoBehaviour
{
    public static int LoopTheLoopsCompleted;
}
