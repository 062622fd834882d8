/*
 * Debug menu handlers that pass outfit and bike choices to a FELoadGame, stop recording and show
 * the video view, and delete all saved preferences.
 */
using UnityEngine;

public class FEEvenetDebugMenu : MonoBehaviour 
{
	public FELoadGame levelLoader;

	public void OnOutfitSelected(int outfitNum)
	{
		levelLoader.SetEvel(outfitNum);
	}

	public void OnBikeSelected(int bikeNum)
	{
		levelLoader.SetBike(bikeNum);
	}

	public void ShareVideo()
	{
		UtilsVideo.StopRecording();
		UtilsVideo.ShowView();
	}

	public void ClearSaveData()
	{
		TDPlayerPrefs.DeleteAll ();
	}
}
