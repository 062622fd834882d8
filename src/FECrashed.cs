/*
 * Drives the pop-up shown after a crash. EnterCashed picks a CrashedTarget and pushes the
 * "Crashed" scene, and the instance's OnEnter and OnLeave reset the state for each visit. Each
 * frame, Update polls Submit, carries out a pending delayed quit or restart once the pop-up has
 * been up for 0.3 seconds, and advances a timer. When that timer reaches three seconds, it either
 * moves on to the end-run screens or asks a mechanic help question that restarts the run. Most
 * state is static so that static callers such as Cancel and IsAboutToShow work without the
 * instance, and restart and quit events call Cancel while the component is enabled.
 */
using UnityEngine;
using System;

public class FECrashed : MonoBehaviour 
{
	/// <summary>
	/// The number of seconds timeWaiting must reach before Update takes its automatic action.
	/// </summary>
	private const float maxWaitTime = 3f;
	private static bool updateTimer = false;
	public GameObject restartText;
	public GameObject restartButton;

	private static float timeWaiting;
	/// <summary>
	/// Static because EnterCashed sets it before the pop-up instance runs OnEnter.
	/// </summary>
	private static CrashedTarget target = CrashedTarget.none;
	private bool pressed = false;

	public enum CrashedTarget
	{
		none,
		goalsCompleted,
		slowDownHelp,
		upgradeBike,
		buyNewBike,
		tutorialAdvice
	}

	/// <summary>
	/// Set by EnterCashed and cleared once Update has counted 0.3 seconds on screen, or in OnLeave.
	/// </summary>
	private static bool isAboutToShow = false;
	private static float timeOnScreen = 0f;

	void OnEnable()
	{
		EKGameState.onRestart += Cancel;
		EKGameState.onQuit += Cancel;
	}

	void OnDisable()
	{
		EKGameState.onRestart -= Cancel;
		EKGameState.onQuit -= Cancel;
	}

	public static bool IsOpen()
	{
		return UtilsHistory.ShowingScene != null && UtilsHistory.ShowingScene.name.Equals("Crashed");
	}

	public static void Cancel() 
	{
		// Goes back only when the crashed pop-up is the scene showing, so a restart or quit leaves
		// other screens alone.
		if(IsOpen()) 
		{
			UtilsHistory.GoBack(0, 0);
		}

		updateTimer = false;
	}

	public static void EnterCashed()
	{
		//guard against double processing of evel deaths.
		//fall through else if is because if you restart during the delay
		//then we overwrite the crashed screen with a new target.
		if(!EKGameState.WaitingForDelayedRestart() && !EKGame.WaitingForDelayedQuit())
		{
			isAboutToShow = true;
			target = GetCrashedTarget();
			UtilsMonoSceneSingleton<FEHUD>.Instance.CrashedButtons();
			timeOnScreen = 0f;
			UtilsHistory.PopUp("Crashed", null);
		}
		
	}

	private void OnEnter()
	{
		pressedSubmit = false;
		UtilsMonoSceneSingleton<UIUpdate>.Instance.Disable();
		UtilsMonoSceneSingleton<UIUpdate>.Instance.Enable();
		timeWaiting = 0;
		// With a target set, the restart text is hidden and the timer runs towards its automatic
		// action; with none, the timer stays off and the player restarts by hand.
		if(target != CrashedTarget.none)
		{
			updateTimer = true;
			restartText.SetActive(false);
		}
		else
		{
			updateTimer = false;
			restartText.SetActive (true);
		}
		restartButton.SetActive(target == CrashedTarget.none || target == CrashedTarget.goalsCompleted);
		pressed = false;
	}

	private void OnLeave()
	{
		updateTimer = false;
		pressed = false;
		EKGame.Evel.Man.StopRagdollUpdates();
		UtilsMonoSceneSingleton<UIToast>.Instance.HideToasts(false);
		timeOnScreen = 0f;
		isAboutToShow = false;
		SoundMgr.KillCrashPropList();
		Debug.Log("leavig.....");
	}

	private bool pressedSubmit = false;
	void Update()
	{
		if(EKGameState.IsQuitting()) 
		{
			return;
		}

		// Works on edges: pressed makes OnPress run once per hold, and pressedSubmit remembers the
		// hold so that the release is seen on the first frame the button is up.
		if(Input.GetButton("Submit"))
		{
			if(!pressed)
			{
				Debug.Log("Press Submit");
				pressedSubmit = true;
				OnPress();
			}
		}
		else if(pressedSubmit)
		{
			Debug.Log("Release Submit "+pressed);
			pressedSubmit = false;
			if(pressed)
			{
				OnRelease();
			}
		}

		if(isAboutToShow)
		{
			timeOnScreen += Time.deltaTime;
			// Once the pop-up has been up for 0.3 seconds, a quit or restart requested during that
			// delay is carried out, and the rest of the frame is skipped.
			if(timeOnScreen >= 0.3f)
			{
				isAboutToShow = false;
				if(EKGame.WaitingForDelayedQuit())
				{
					EKGame.Quit(true, false);
					return;
				}
				else if(EKGameState.WaitingForDelayedRestart())
				{
					EKGameState.Restart(false);
					return;
				}
			}
		}

		// check if we just got a challenge completed during the death animation or after hitting a wall
		if(!EKGameState.WaitingForDelayedRestart() && 
		   target != CrashedTarget.goalsCompleted && 
		   UtilsMonoSceneSingleton<ChallengeMgr>.Instance.GetNumCompletedGoals() > 0)
		{
			// Setting timeWaiting to maxWaitTime - 1 = 2 makes the goals screen follow about one
			// second later, and both restart controls are hidden.
			target = CrashedTarget.goalsCompleted;
			updateTimer = true;
			timeWaiting = maxWaitTime - 1f;
			restartText.SetActive(false);
			restartButton.SetActive(false);
			UtilsMonoSceneSingleton<FEHUD>.Instance.CrashedButtons();
		}

		// The help targets count at double speed, so the three-second wait takes 1.5 real seconds.
		if(target == CrashedTarget.slowDownHelp ||
		   target == CrashedTarget.tutorialAdvice)
		{
			timeWaiting += Time.deltaTime * 2;	
		}
		else
		{
			timeWaiting += Time.deltaTime;
		}
		// Each branch clears updateTimer, so the automatic action fires only once per visit.
		if(updateTimer && timeWaiting >= maxWaitTime)
		{
			if(target == CrashedTarget.goalsCompleted)
			{
				LeaveCrashed();
				updateTimer = false;		
			}
			else if(target == CrashedTarget.slowDownHelp)
				{
					UIQuestionCharacter.Ask(Language.Get("AcceleratorHelpText"),
				                        Language.Get("ButtonOk"),
				                        UIQuestionCharacter.ButtonIcon.none,
				                        LeaveAcceleratorHelp,
				                        UIQuestionCharacter.Character.mechanic,
				                        true,
				                        true);

					RenrivanMetrics.LogEvent("tutorial_let_go", null, false);
					updateTimer = false;
				}
				else if(target == CrashedTarget.tutorialAdvice)
				{
					UIQuestionCharacter.Ask(Language.Get("RotationTutorialHelp"),
					                        Language.Get("ButtonTryAgain"),
					                        UIQuestionCharacter.ButtonIcon.none,
					                        LeaveAcceleratorHelp,
					                        UIQuestionCharacter.Character.mechanic,
					                        true,
					                        true);
					updateTimer = false;
				}
		}
	}

	/// <summary>
	/// Checks in priority order: completed goals, then the rotation tutorial, then acceleration
	/// help, then bike hints. For example, a helpBikeId equal to the selected bike gives
	/// upgradeBike, while any other id except -1 gives buyNewBike.
	/// </summary>
	public static CrashedTarget GetCrashedTarget()
	{
		if(UtilsMonoSceneSingleton<ChallengeMgr>.Instance.GetNumCompletedGoals() > 0) 
			return CrashedTarget.goalsCompleted;
		if(LevelMgr.CurrentLevelSetup.PlayedRotationTutorial())
			return CrashedTarget.tutorialAdvice;
		if(NeedAccelerationHelp()) 
			return CrashedTarget.slowDownHelp;

		int helpBikeId = UtilsMonoSceneSingleton<EKBikeMgr>.Instance.ShowUpgradeHintMsg();
		if(helpBikeId == EKBikeMgr.SelectedBikeID) 
			return CrashedTarget.upgradeBike;

		if(helpBikeId != -1)
			return CrashedTarget.buyNewBike;

		return CrashedTarget.none;
	}

	/// <summary>
	/// The answer is ignored, and any answer restarts the run.
	/// </summary>
	public static void LeaveAcceleratorHelp(int answer)
	{
		EKGameState.Restart(false);
	}

	public void LeaveCrashed()
	{
		SoundMgr.KillCrashPropList();
		SoundMgr.MusicPlayer("StopMusic", false, 0);

		// Only the goalsCompleted and none targets leave from here; other targets only kill the
		// crash sounds and stop the music.
		if(target == CrashedTarget.goalsCompleted)
		{
			UtilsHistory.GoBack(0, 0);
			FETrophies.NextEndRunScreen();
			updateTimer = false;		
		}
		else if(target == CrashedTarget.none)
		{
			EKGameState.Restart(false);
			updateTimer = false;		
		}
	}

	private void OnPress()
	{
		SoundMgr.MusicPlayer("StopMusic", false, 0);
		pressed = true;
	}

	private void OnRelease()
	{
		// Acts only after a matching OnPress.
		if(pressed)
		{
			LeaveCrashed();
			restartButton.SetActive(false);
		}
	}

	public static bool NeedAccelerationHelp()
	{
		EKEvelStateAndScoring ess = EKGame.Evel.Man.GetEvelStateAndScoring();
		// Returns true only when no level has been completed, a scoring state exists, and
		// TimeAcceleratorLifted() is below 1.
		if(UtilsMonoSceneSingleton<LevelMgr>.Instance.GetNumLevelsCompleted() == 0 && 
		   ess != null && ess.TimeAcceleratorLifted() < 1f) 
		{
			return true;
		}

		return false;
	}

	public static bool CanRestart()
	{
		// Works out the target afresh on each call, so the answer can change as goals complete.
		return GetCrashedTarget() == CrashedTarget.none;
	}

	public static bool IsAboutToShow()
	{
		return isAboutToShow;
	}
}
