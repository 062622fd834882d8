/*
 * Drives the front-end screens and small menu components through scripted frames, and checks what
 * they show, play and save. Most tests first call Crash, which builds one HUD, the Crashed and
 * Goals screens, a level, a rider with man, bike and scoring, the game, and the challenge, toast
 * and question singletons, and hooks a counter to game restarts. A test then sets a field such as
 * the accelerator lift time or a challenge's completed flag, enters the crash screen and steps
 * Frames with fixed frame times. It reads the shown scene from UtilsHistory and the posted sounds
 * from the Fabric event list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fabric;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using T = FECrashed.CrashedTarget;
using B = EKBackgroundBarState;

public class FrontEndTests : TestScene
{
	/// <summary>
	/// Incremented by each EKGameState.onRestart raise that this class subscribed to, so a test can
	/// count how many restarts an action caused.
	/// </summary>
	int restarts;
	GameObject hudCrash, txt, btn, toast;
	ChallengeMgr cm;
	LevelSetup lvl;
	EKEvel ev;
	EKEvelStateAndScoring ess;
	UIQuestionCharacter q;

	/// <summary>
	/// Event names the Fabric EventManager holds as playing; tests read it to see which sounds were
	/// posted and which were stopped.
	/// </summary>
	static List<string> Playing => EventManager.Instance.playing;
	/// <summary>
	/// Null when UtilsHistory shows no scene, which is how the tests check that a screen has left.
	/// </summary>
	static string Showing => UtilsHistory.ShowingScene?.name;

	/// <summary>
	/// Marked startDisabled, so once activated the screen registers and then switches itself off
	/// until UtilsHistory shows it.
	/// </summary>
	static GameObject Screen(string name)
	{
		GameObject g = Make(name);
		g.AddComponent<UtilsScene>().startDisabled = true;
		return g;
	}

	/// <summary>
	/// Builds only the objects the crash flow reads. With acceleratorLiftedTime 1 and one active
	/// but uncompleted challenge, none of the help or goals targets apply until a test changes
	/// those two fields.
	/// </summary>
	void Crash()
	{
		EKGameState.onRestart += () => restarts++;
		FEHUD hud = UtilsMonoSceneSingleton<FEHUD>.Instance;
		hud.playButtons = new GameObject("p");
		hud.crashedButtons = hudCrash = Make("c");
		GameObject s = Screen("Crashed");
		FECrashed c = s.AddComponent<FECrashed>();
		c.restartText = txt = Make("t");
		c.restartButton = btn = Make("b");
		s.SetActive(true);
		s = Screen("Goals");
		s.AddComponent<FEGoals>();
		s.SetActive(true);
		lvl = new GameObject("L").AddComponent<LevelSetup>();
		GameObject e = new GameObject("E");
		ev = e.AddComponent<EKEvel>();
		ev.Man = e.AddComponent<EKMan>();
		ev.Bike = e.AddComponent<EKBike>();
		ess = e.AddComponent<EKEvelStateAndScoring>();
		ess.acceleratorLiftedTime = 1;
		s = Make("G");
		s.AddComponent<EKGame>().evel = ev;
		s.SetActive(true);
		cm = UtilsMonoSceneSingleton<ChallengeMgr>.Instance;
		cm.challenges.Add(new ChallengeDef { active = true });
		toast = new GameObject("x");
		// Parented under the UIToast singleton so the early-restart test can watch the toast
		// switch on and off.
		toast.transform.parent = UtilsMonoSceneSingleton<UIToast>.Instance.transform;
		q = UtilsMonoSceneSingleton<UIQuestionCharacter>.Instance;
		// Question and button texts are readable UIText components, so a test can compare the
		// shown question with Language.Get.
		q.question = q.gameObject.AddComponent<UIText>();
		q.button = q.gameObject.AddComponent<UIText>();
	}

	[Fact]
	public void CrashedTargetsInPriorityOrder()
	{
		Crash();
		// Each step below keeps the conditions of the earlier ones, so every new expected target
		// shows which case outranks the one before it.
		List<EKBikeDef> bikes = UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes;
		// The only bike is owned and its upgrade costs 1 << 30, so neither a purchase nor an
		// upgrade is suggested, and nothing else applies yet.
		EKBikeDef sel = new EKBikeDef { numericID = EKBikeMgr.SelectedBikeID, owned = true, upgradePrice = 1 << 30 };
		bikes.Add(sel);
		Assert.Equal(T.none, FECrashed.GetCrashedTarget());
		// A second, unowned bike makes buying a new bike the target.
		bikes.Add(new EKBikeDef { numericID = sel.numericID + 1 });
		Assert.Equal(T.buyNewBike, FECrashed.GetCrashedTarget());
		// A free upgrade outranks the unowned bike.
		sel.upgradePrice = 0;
		Assert.Equal(T.upgradeBike, FECrashed.GetCrashedTarget());
		// 0.9 counts as lifting the accelerator too briefly, yet a level with a gold trophy still
		// holds the slow-down help back, until the levels are cleared.
		ess.acceleratorLiftedTime = 0.9f;
		List<LevelDef> levels = UtilsMonoSceneSingleton<LevelMgr>.Instance.Levels;
		levels.Add(new LevelDef { BestTrophy = LevelDef.Trophies.Gold });
		Assert.Equal(T.upgradeBike, FECrashed.GetCrashedTarget());
		levels.Clear();
		Assert.Equal(T.slowDownHelp, FECrashed.GetCrashedTarget());
		// Having played the rotation tutorial turns slow-down help into tutorial advice.
		lvl.playedRotationTutorial = true;
		Assert.Equal(T.tutorialAdvice, FECrashed.GetCrashedTarget());
		// A completed challenge outranks every other target.
		cm.challenges[0].completed = true;
		Assert.Equal(T.goalsCompleted, FECrashed.GetCrashedTarget());
	}

	[Fact]
	public void CrashedShowsRestartByTarget()
	{
		Crash();
		// Lift time 0 with no bikes or levels gives slow-down help, which hides both the restart
		// text and the restart button.
		ess.acceleratorLiftedTime = 0;
		FECrashed.EnterCashed();
		Assert.Equal("Crashed", Showing);
		Assert.True(hudCrash.activeSelf);
		Assert.False(txt.activeSelf || btn.activeSelf);
		// Each entry is popped again before the next, so every EnterCashed starts from an empty
		// history.
		UtilsHistory.GoBack();
		cm.challenges[0].completed = true;
		// With goals completed, only the button shows.
		FECrashed.EnterCashed();
		Assert.False(txt.activeSelf);
		Assert.True(btn.activeSelf);
		UtilsHistory.GoBack();
		cm.challenges[0].completed = false;
		// With neither help nor goals, the text and the button both show.
		ess.acceleratorLiftedTime = 1;
		FECrashed.EnterCashed();
		Assert.True(txt.activeSelf && btn.activeSelf);
		UtilsHistory.GoBack();
	}

	[Fact]
	public void SubmitReleaseRestarts()
	{
		Crash();
		FECrashed.EnterCashed();
		// A held Submit does nothing. Only the release in the next frame restarts the game and
		// closes the crash screen.
		EngineHost.HoldButton("Submit", true);
		Frames(1);
		Assert.Equal(0, restarts);
		EngineHost.HoldButton("Submit", false);
		Frames(1);
		Assert.Equal(1, restarts);
		Assert.Null(Showing);
	}

	[Fact]
	public void GoalsCompletedMovesOnToGoalsAfterWait()
	{
		Crash();
		cm.challenges[0].completed = true;
		FECrashed.EnterCashed();
		// 5 frames of 0.5 s make 2.5 s, still under the wait; the sixth frame reaches 3 s.
		Frames(5, 0.5f);
		Assert.Equal("Crashed", Showing);
		Frames(1, 0.5f);
		Assert.Equal("Goals", Showing);
		// Goals replaces Crashed in the history instead of stacking on it.
		Assert.Single(UtilsHistory.scenes);
	}

	[Fact]
	public void GoalCompletedWhileShowingSwitchesToGoals()
	{
		Crash();
		FECrashed.EnterCashed();
		// 5 s on screen without completed goals does not move on by itself.
		Frames(10, 0.5f);
		cm.challenges[0].completed = true;
		Frames(1, 0.5f);
		// Once the goals complete, the restart text and button are hidden at once.
		Assert.False(txt.activeSelf || btn.activeSelf);
		Assert.Equal("Crashed", Showing);
		// the switch sets 2 s waited, +0.5 that frame, +0.5 the next reaches 3
		Frames(1, 0.5f);
		Assert.Equal("Goals", Showing);
	}

	[Fact]
	public void HintsAskAfterHalfWaitAndRestartOnAnswer()
	{
		Crash();
		ess.acceleratorLiftedTime = 0;
		// The first pass gets slow-down help. The loop's last line marks the rotation tutorial as
		// played, so the second pass asks the tutorial question instead.
		foreach (string k in new[] { "AcceleratorHelpText", "RotationTutorialHelp" })
		{
			FECrashed.EnterCashed();
			// counted double: 1.25 s makes 2.5 of the 3 s wait, 1.5 s makes 3
			Frames(5, 0.25f);
			Assert.NotEqual(Language.Get(k), q.question.Text);
			Frames(1, 0.25f);
			Assert.Equal(Language.Get(k), q.question.Text);
			int before = restarts;
			// Answering the question restarts and leaves the crash screen, just as a restart does.
			q.OnButton();
			Assert.Equal(before + 1, restarts);
			Assert.Null(Showing);
			lvl.playedRotationTutorial = true;
		}
	}

	[Fact]
	public void EarlyUserRestartOrQuitIsDelayedAndLeaveCleansUp()
	{
		Crash();
		FECrashed.EnterCashed();
		// A crash sound is both registered as a crash prop and playing, so the test can see the
		// leave step stop it and empty the list.
		SoundMgr.crashPropList.Add("Crash");
		Playing.Add("Crash");
		// A restart asked for within the first 0.2 s on the crash screen is held back and the
		// toast is shown; it runs one frame later, at 0.4 s.
		EKGameState.Restart(true);
		Frames(1, 0.2f);
		Assert.Equal(0, restarts);
		Assert.True(toast.activeSelf);
		Frames(1, 0.2f);
		Assert.Equal(1, restarts);
		Assert.Null(Showing);
		// Leaving stops the ragdoll updates, hides the toast and stops and forgets the crash
		// props.
		Assert.True(ev.Man.ragdollUpdatesStopped);
		Assert.False(toast.activeSelf);
		Assert.DoesNotContain("Crash", Playing);
		Assert.Empty(SoundMgr.crashPropList);
		FECrashed.EnterCashed();
		// A quit is held back in the same way: nothing in the first frame, quitting in the second.
		EKGame.Quit(true, false);
		Frames(1, 0.2f);
		Assert.False(EKGameState.IsQuitting());
		Frames(1, 0.2f);
		Assert.True(EKGameState.IsQuitting());
		Assert.Null(Showing);
	}

	[Fact]
	public void GoalsShowActiveChallengesAndLeaveGoesBack()
	{
		cm = UtilsMonoSceneSingleton<ChallengeMgr>.Instance;
		foreach (string t in new[] { "a", "b", "c" })
			cm.challenges.Add(new ChallengeDef { text = t, completed = t == "a" });
		GameObject s = Screen("Goals");
		FEGoals goals = s.AddComponent<FEGoals>();
		goals.activeChallenges = new FEHUDGoal[2];
		for (int i = 0; i < 2; i++)
			(goals.activeChallenges[i] = new GameObject("g").AddComponent<FEHUDGoal>()).text = goals.activeChallenges[i].gameObject.AddComponent<UIText>();
		s.SetActive(true);
		UtilsHistory.PopUp("Goals", null);
		Assert.Equal(new[] { "b", "c" }, goals.activeChallenges.Select(g => g.text.Text));
		// Leaving pops the Goals screen and switches its object off.
		goals.LeaveGoals();
		Assert.Null(Showing);
		Assert.False(s.activeSelf);
	}

	[Fact]
	public void CreditsScrollAfterWaitStopOnChangeAndHelp()
	{
		GameObject s = Screen("Credits");
		FECredits c = s.AddComponent<FECredits>();
		ScrollRect r = c.scroll = s.AddComponent<ScrollRect>();
		c.wait = 1;
		c.scrollDuration = 2;
		s.SetActive(true);
		UtilsHistory.PopUp("Credits", null);
		// the 1 s wait runs out in frame 3; a frame later a quarter of the 2 s tween: 0.75
		Frames(3, 0.5f);
		// Before the tween starts, the credits sit at the top, position 1.
		Assert.Equal(1f, r.verticalNormalizedPosition);
		Frames(1, 0.5f);
		Assert.Equal(0.75f, r.verticalNormalizedPosition);
		// A scroll change stops the running tween and starts the wait again, so the position holds
		// at 0.75.
		c.ScrollChanged();
		// the next tween starts, and steps at once, in frame 3: 4 frames make its 2 s
		Frames(2, 0.5f);
		Assert.Equal(0.75f, r.verticalNormalizedPosition);
		Frames(4, 0.5f);
		Assert.Equal(0f, r.verticalNormalizedPosition);
		// The help button counts one feedback request on the EKHelpShift singleton.
		c.OnHelp();
		Assert.Equal(1, UtilsMonoSceneSingleton<EKHelpShift>.Instance.feedbackRequests);
	}

	[Fact]
	public void HudPauseRestartCycleQuitAccelerate()
	{
		Crash();
		GameObject s = Screen("HUD");
		FEEventsHUD h = s.AddComponent<FEEventsHUD>();
		s.SetActive(true);
		for (int i = 0; i < 2; i++)
			lvl.starts.Add(new GameObject("s").transform);
		// Two distinct start positions, so the moves from restarting and cycling can be told
		// apart.
		lvl.starts[0].position = Vector3.one;
		lvl.starts[1].position = Vector3.up;
		Screen("Menu").SetActive(true);
		// With Menu on top, the HUD is not showing and an application pause does not pause the
		// game.
		UtilsHistory.PopUp("Menu", null);
		h.OnApplicationPause(true);
		Assert.False(EKGameState.IsPaused());
		// OnQuit is called from inside the HUD's pre-enter hook. The following assert expects that
		// call to be ignored, and the hook is cleared right after so later PopUp calls are not
		// affected.
		UtilsScene.onPreEnter = _ => h.OnQuit();
		UtilsHistory.PopUp("HUD", null);
		UtilsScene.onPreEnter = null;
		Assert.False(EKGameState.IsQuitting());
		h.OnApplicationPause(true);
		Assert.True(EKGameState.IsPaused());
		// Resume and pause are checked through Time.timeScale, 1 and then 0.
		h.OnResume();
		Assert.Equal(1f, Time.timeScale);
		h.OnPause();
		Assert.Equal(0f, Time.timeScale);
		// A restart puts the rider at start 0, Vector3.one.
		h.OnRestart();
		Assert.Equal(1, restarts);
		Assert.Equal(Vector3.one, ev.transform.position);
		// Cycling moves to the next start and wraps from the last back to index 0.
		h.CycleStartPos();
		Assert.Equal(Vector3.up, ev.transform.position);
		h.CycleStartPos();
		Assert.Equal(0, lvl.curStart);
		Assert.Equal(Vector3.one, ev.transform.position);
		// The first call turns auto input on at full value 1; the second turns it off.
		h.OnAutoAccelerate();
		Assert.True(ev.Bike.autoInputEnabled && ev.Bike.autoInput == 1);
		h.OnAutoAccelerate();
		Assert.False(ev.Bike.autoInputEnabled);
		h.OnQuit();
		Assert.True(EKGameState.IsQuitting());
		h.OnRestart();
		// Once quitting, neither the pause button nor an application pause pauses the game.
		h.OnPause();
		h.OnApplicationPause(true);
		Assert.Equal(3, restarts);
		Assert.False(EKGameState.IsPaused());
	}

	[Fact]
	public void ButtonSoundsPostTheirEvents()
	{
		FEBtnSound b = new GameObject("B").AddComponent<FEBtnSound>();
		SoundMgr.backButtonKiller = "Stinger";
		Playing.AddRange(new[] { "Stinger", "Crash" });
		SoundMgr.crashPropList.Add("Crash");
		// Expected event names in the order of the ButtonSound values 0 to 7, which the loop casts
		// from the index.
		string[] names = { "GeneralButton", "HUDButton", "NextPrevButton", "SmallSelectButton", "BigRedButton", "RedButton", "BackButton", "PauseMenu" };
		for (int i = 0; i < names.Length; i++)
		{
			b._buttonSound = (FEBtnSound.ButtonSound)i;
			b.OnClick();
			Assert.Equal(names[i], Playing.Last());
		}
		// The BackButton click stopped the sound named by backButtonKiller and cleared that name,
		// while the crash props keep playing.
		Assert.DoesNotContain("Stinger", Playing);
		Assert.Null(SoundMgr.backButtonKiller);
		Assert.Contains("Crash", Playing);
		// Only with killPropList set does a click also stop the crash props.
		b.killPropList = true;
		b.OnClick();
		Assert.DoesNotContain("Crash", Playing);
		Playing.Clear();
		// Eleven handlers: the first nine all post GeneralButton, OnBackRelease included; the
		// pause-menu handler posts HUDButton and OnNextPrev posts NextPrevButton.
		b.OnAcceptRelease();
		b.OnBackRelease();
		b.OnStartButtonRelease();
		b.OnRestart();
		b.OnNextButtonRelease();
		b.OnReturnToMainMenuButton();
		b.OnFEGeneralButton();
		b.OnPlayButtonRelease();
		b.OnReplayButtonRelease();
		b.OnPauseMenuButton();
		b.OnNextPrev();
		Assert.Equal(Enumerable.Repeat("GeneralButton", 9).Append("HUDButton").Append("NextPrevButton"), Playing);
	}

	[Fact]
	public void CameraPublishesItselfOnAwake()
	{
		GameObject g = Make("Cam");
		Camera cam = g.AddComponent<Camera>();
		g.AddComponent<FECamera>();
		g.SetActive(true);
		// Activation is enough for FECamera to publish the Camera on its own object through the
		// static getter.
		Assert.Same(cam, FECamera.GetCamera());
	}

	[Fact]
	public void DebugGuiToggleShowsAndRefreshesList()
	{
		GameObject g = Make("Dbg");
		FEDebugGUI d = g.AddComponent<FEDebugGUI>();
		GameObject panel = d.visiblilityObject = new GameObject("panel");
		BindUGUIList list = d.list = g.AddComponent<BindUGUIList>();
		EKBike bike = g.AddComponent<EKBike>();
		// Binds the label "gain" to the bike's autoInput field, which the list renders as "gain:
		// value".
		list.items.Add(new BindItem("gain", bike, "autoInput"));
		UIText t = g.AddComponent<UIText>();
		list.texts.Add(t);
		g.SetActive(true);
		Frames(1);
		// After the first frame the panel starts hidden.
		Assert.False(panel.activeSelf);
		bike.autoInput = 2;
		// Showing the panel refreshes the text from the current value, 2.
		d.ToggleVisibility();
		Assert.True(panel.activeSelf);
		Assert.Equal("gain: 2", t.Text);
		bike.autoInput = 3;
		// Hiding does not refresh the text, so it keeps the stale value 2 rather than 3.
		d.ToggleVisibility();
		Assert.False(panel.activeSelf);
		Assert.Equal("gain: 2", t.Text);
	}

	[Fact]
	public void DebugMenuBikeVideoAndClearSaves()
	{
		FEEvenetDebugMenu m = new GameObject("M").AddComponent<FEEvenetDebugMenu>();
		m.levelLoader = m.gameObject.AddComponent<FELoadGame>();
		UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.AddRange(new[] { new EKBikeDef { numericID = 4 }, new EKBikeDef { numericID = 9 } });
		// The argument is an index into the bikes list, so 1 selects numericID 9.
		m.OnBikeSelected(1);
		Assert.Equal(9, EKBikeMgr.SelectedBikeID);
		m.ShareVideo();
		Assert.False(UtilsVideo.recording);
		Assert.True(UtilsVideo.viewShown);
		PlayerPrefs.SetInt("k", 1);
		// Clearing save data removes the PlayerPrefs keys.
		m.ClearSaveData();
		Assert.False(PlayerPrefs.HasKey("k"));
	}

	[Fact]
	public void EventsDebugGuiSavesLoadsAndRestarts()
	{
		GameObject g = new GameObject("D");
		FEEventsDebugGUI d = g.AddComponent<FEEventsDebugGUI>();
		EKBike bike = g.AddComponent<EKBike>();
		// The item is not stored anywhere here, yet the asserts expect OnSave and OnLoad to reach
		// it, so creating it is enough to make it known to them.
		new BindItem("gain", bike, "autoInput");
		bike.autoInput = 2;
		d.OnSave();
		bike.autoInput = 5;
		d.OnLoad();
		Assert.Equal(2, bike.autoInput);
		EKGameState.onRestart += () => restarts++;
		d.OnRestart();
		Assert.Equal(1, restarts);
	}

	[Fact]
	public void FireToggleFlipsSavedSettingAndText()
	{
		GameObject g = Make("F");
		FEFireToggle f = g.AddComponent<FEFireToggle>();
		UIText t = g.AddComponent<UIText>();
		// buttonText is a non-public field, so reflection sets it before activation.
		typeof(FEFireToggle).GetField("buttonText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, t);
		g.SetActive(true);
		Assert.Equal("Fire On", t.Text);
		f.Toggle();
		Assert.Equal("Fire Off", t.Text);
		// Off is saved as ShowFire 0. The default of 1 in this read means a missing key would
		// count as on.
		Assert.Equal(0, PlayerPrefs.GetInt("ShowFire", 1));
		f.Toggle();
		Assert.Equal("Fire On", t.Text);
		Assert.True(FEFireToggle.ShouldShowFire);
	}

	[Fact]
	public void ShowHideBarTweensSnapsAndReplacesTween()
	{
		GameObject g = Make("Bar");
		EKShowHideBar bar = g.AddComponent<EKShowHideBar>();
		Transform t = bar.moveThis = new GameObject("m").transform;
		t.localPosition = new Vector3(1, 2, 0);
		bar.hiddenOffset = new Vector2(0, -4);
		bar.duration = 1;
		// The bar starts out shown at the top.
		bar.showingBar = B.top;
		g.SetActive(true);
		bar.Show(false);
		// CubicInOut is half way at half time: y 2 -> 0 of 2 -> -2
		Frames(1, 0.5f);
		Assert.Equal(new Vector3(1, 0, 0), t.localPosition);
		// Starting to hide sets the background state to none at once, not at the end of the tween.
		Assert.Equal(B.none, EKBackground.CurrentState);
		// Passing true as the second argument snaps straight to hidden, y 2 - 4 = -2.
		bar.Show(false, true);
		Assert.Equal(new Vector3(1, -2, 0), t.localPosition);
		// Showing sets the background state to top and starts a new tween from -2; half of it
		// brings y back to 0.
		bar.Show(true);
		Assert.Equal(B.top, EKBackground.CurrentState);
		Frames(1, 0.5f);
		Assert.Equal(new Vector3(1, 0, 0), t.localPosition);
		// A snap during a running tween cancels it, so the next frame leaves y at -2.
		bar.Show(false, true);
		Frames(1, 0.5f);
		Assert.Equal(new Vector3(1, -2, 0), t.localPosition);
	}
}
