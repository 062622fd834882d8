/*
 * Keeps the level list and the current level setup, and counts levels by best trophy. A level
 * counts as completed when its trophy is anything but None.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelMgr : MonoBehaviour
{
    public static LevelSetup CurrentLevelSetup;
    public static int PBsBeat;

    public List<LevelDef> Levels = new List<LevelDef>();

    public int GetNumTrophiesOfType(LevelDef.Trophies trophy)
    {
        return Levels.FindAll(l => l.BestTrophy == trophy).Count;
    }

    public int GetNumLevelsCompleted()
    {
        // For example, four levels with one trophy of None give 3.
        return Levels.Count - GetNumTrophiesOfType(LevelDef.Trophies.None);
    }
}
