/*
 * Goals screen. On entering, it asks ChallengeMgr to find and enable the active challenges, then
 * sets up one FEHUDGoal slot per active challenge. LeaveGoals returns through the history.
 */
using UnityEngine;

public class FEGoals : MonoBehaviour
{
	public FEHUDGoal[] activeChallenges;
	private float defaultTimeScale;
	private bool paused = false;

	public void OnEnter()
	{
		UtilsMonoSceneSingleton<ChallengeMgr>.Instance.FindAndEnableActiveChallenges();
		UpdateChallengeText();
	}
	
	private void UpdateChallengeText()
	{
		// activeChallenges needs at least as many entries as there are active challenges, or the
		// indexing throws.
		for(int i=0; i < UtilsMonoSceneSingleton<ChallengeMgr>.Instance.GetNumActiveChallenges(); i++)
		{
			activeChallenges[i].SetUp(i, false, true);
		}
	}
	
	public void LeaveGoals()
	{
		UtilsHistory.GoBack();
	}

}
