/*
 * Holds per-level settings: the shadow colour, the start points and the start in use. Awake makes
 * this the current level in LevelMgr, so the last setup to wake wins.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSetup : MonoBehaviour
{
    public Color ShadowColour = new Color(0f, 0f, 0f, 0.5f);
    public List<Transform> starts = new List<Transform>();
    public int curStart;
    public bool playedRotationTutorial;

    void Awake()
    {
        LevelMgr.CurrentLevelSetup = this;
    }

    public bool PlayedRotationTutorial()
    {
        return playedRotationTutorial;
    }
}
