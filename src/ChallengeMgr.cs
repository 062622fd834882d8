/*
 * Holds the challenge list and picks, counts and indexes the active challenges.
 * FindAndEnableActiveChallenges walks the list in order and recomputes every active flag, so it
 * must run again after completions change. The getters build a filtered list on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeMgr : MonoBehaviour
{
    public List<ChallengeDef> challenges = new List<ChallengeDef>();
    public int numActive = 3;

    // The first numActive challenges not completed become the active ones.
    public void FindAndEnableActiveChallenges()
    {
        int found = 0;
        foreach (ChallengeDef challenge in challenges)
        {
            // Example with numActive 3 and completed flags T,F,F,T,F,F: indexes 1, 2 and 4 become
            // active, and index 5 does not, because found has already reached 3.
            challenge.active = !challenge.completed && found < numActive;
            if (challenge.active)
            {
                found++;
            }
        }
    }

    public int GetNumActiveChallenges()
    {
        return challenges.FindAll(c => c.active).Count;
    }

    // Active ones completed: done this run, not yet replaced.
    public int GetNumCompletedGoals()
    {
        return challenges.FindAll(c => c.active && c.completed).Count;
    }

    public int GetTotalChallangesCompleted()
    {
        return challenges.FindAll(c => c.completed).Count;
    }

    public ChallengeDef GetActiveChallenge(int index)
    {
        // index counts only active challenges, in list order; an out-of-range index throws.
        return challenges.FindAll(c => c.active)[index];
    }
}
