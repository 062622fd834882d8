/*
 * Keeps a shared level number, which GetLevel returns.
 */
using UnityEngine;

public class FEInfoBar : MonoBehaviour
{
    public static int level;

    public static int GetLevel()
    {
        return level;
    }
}
