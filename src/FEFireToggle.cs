/*
 * Toggles the saved "ShowFire" preference and shows its state on a button label. A missing value
 * counts as 1, so fire is on by default.
 */
using UnityEngine;

public class FEFireToggle : MonoBehaviour 
{
	[SerializeField] private UIText buttonText;

	void OnEnable()
	{
		UpdateText();
	}

	private void UpdateText()
	{
		buttonText.Text = "Fire " + (ShouldShowFire ? "On" : "Off");
	}

	public void Toggle()
	{
		// Writes 0 only when the stored value is 1; any other value writes 1.
		TDPlayerPrefs.SetInt("ShowFire", TDPlayerPrefs.GetInt("ShowFire", 1)==1 ? 0:1, TDPlayerPrefsSyncType.MostRecent, 0);
		UpdateText();
	}

	public static bool ShouldShowFire
	{
		get{ return TDPlayerPrefs.GetInt("ShowFire", 1) != 0;}
	}
}
