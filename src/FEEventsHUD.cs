/*
 * HUD handlers for pause, resume, restart, quit, start-position cycling and auto-accelerate, each
 * checking game state where needed before calling EKGameState or EKGame.
 */
using UnityEngine;

public class FEEventsHUD : MonoBehaviour 
{
	public void OnQuitBtn()
	{
		EKGame.Quit(true, false);
	}

	public void OnApplicationPause(bool paused)
	{
		// Pauses for either value of paused, but only while the HUD is showing, the player may
		// pause, and the game is not already paused, quitting or showing the crashed pop-up.
		if(UtilsHistory.ShowingScene != null && 
		   UtilsHistory.ShowingScene.name.Equals("HUD") && 
		   EKGameState.CanUserRestartOrPause() && 
		   !EKGameState.IsPaused() && 
		   !EKGameState.IsQuitting() && 
		   !FECrashed.IsOpen()) 
		{
			EKGameState.Pause(true);
		}
	}

	public void OnPause()
	{
		if(EKGameState.CanUserRestartOrPause()){
		EKGameState.Pause(true);
		}
	}
	
	public void OnResume()
	{
		EKGameState.Pause(false);
	}
	
	public void OnRestart()
	{
		if(EKGameState.CanUserRestartOrPause()){
			EKGameState.Restart(true);
		}
	}

	public void CycleStartPos()
	{
		// Wraps to zero after the last start; for example, with 3 starts, index 2 becomes 0. The
		// restart that follows still depends on CanUserRestartOrPause.
		LevelMgr.CurrentLevelSetup.curStart++;
		if(LevelMgr.CurrentLevelSetup.curStart >= LevelMgr.CurrentLevelSetup.starts.Count)
		{
			LevelMgr.CurrentLevelSetup.curStart = 0;
		}
		OnRestart();
	}
	
	public void OnQuit()
	{
		if(!UtilsHistory.IsInputDisabled)
			EKGame.Quit(true, false);
	}

	public void OnAutoAccelerate()
	{
		// autoInput is set to 1 on every toggle, and only the enabled flag flips.
		EKGame.Evel.Bike.autoInput = 1;
		EKGame.Evel.Bike.autoInputEnabled = !EKGame.Evel.Bike.autoInputEnabled;
	}
}
