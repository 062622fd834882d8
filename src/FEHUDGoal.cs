using UnityEngine;

public class FEHUDGoal : MonoBehaviour
{
    public UIText text;

    // animate and showCompleted are not used: goals are shown as plain text.
    public void SetUp(int index, bool animate, bool showCompleted)
    {
        text.Text = UtilsMonoSceneSingleton<ChallengeMgr>.Instance.GetActiveChallenge(index).text;
    }
}
