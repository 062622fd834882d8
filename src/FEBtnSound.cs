/*
 * Plays button click sounds for front-end and HUD controls. It either calls
 * SoundMgr.PlayButtonSound with a cue name or posts a PlaySound event to the Fabric EventManager
 * for this GameObject. OnClick picks its cue from the serialized _buttonSound value set on each
 * button, while each of the other public handlers plays a fixed cue. The static BackBtn also stops
 * and clears the stinger held in SoundMgr.backButtonKiller, so any stinger stored there ends on
 * the next back press.
 */
using UnityEngine;
using Fabric;

public class FEBtnSound : MonoBehaviour 
{
	public enum ButtonSound
	{
		Generic,
		HUD,
		Carousel,
		SmallSelect,
		BigRed,
		Red,
		Back,
		Pause,
	}

	/// <summary>
	/// Set per button in the inspector and read only by OnClick to choose which cue to play.
	/// </summary>
	[SerializeField] public ButtonSound _buttonSound;
	[SerializeField] public bool killEngine = false;
	/// <summary>
	/// Read only in the Pause case, where it also kills SoundMgr's crash prop list after the pause
	/// sound plays.
	/// </summary>
	[SerializeField] public bool killPropList = false;

	// Use for non UI fabric touch panel buttons
	public void OnClick () 
	{
		switch( _buttonSound )
		{
		case ButtonSound.Generic :
			SoundMgr.PlayButtonSound("GeneralButton");
			break;
		case ButtonSound.HUD :
			SoundMgr.PlayButtonSound("HUDButton");
			break;
		case ButtonSound.Carousel :
			SoundMgr.PlayButtonSound("NextPrevButton");
			break;
		case ButtonSound.SmallSelect :
			SoundMgr.PlayButtonSound("SmallSelectButton");
			break;
		case ButtonSound.BigRed :
			SoundMgr.PlayButtonSound("BigRedButton");
			break;
		case ButtonSound.Red :
			SoundMgr.PlayButtonSound("RedButton");
			break;
		case ButtonSound.Back :
			// Back goes through the static BackBtn so that the pending back-button stinger is
			// stopped as well as the sound being played.
			BackBtn();
			break;
		case ButtonSound.Pause :
			SoundMgr.PlayButtonSound("PauseMenu");
			if(killPropList)
			{
				SoundMgr.KillCrashPropList();
			}
			break;
		default :
			break;
		}
	}

	public void OnAcceptRelease() 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
	}

	public void OnBackRelease () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
	}

	public void OnStartButtonRelease () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
	}
	
	public void OnPauseMenuButton() 
	{
		SoundMgr.PlayButtonSound("HUDButton");
	}

	public void OnRestart () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
	}
	
	public void OnNextButtonRelease () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
	}
	
	public void OnPlayButtonRelease () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
		EventManager.Instance.PostEvent ("MenuMusic", EventAction.PlaySound, null, gameObject);
		EventManager.Instance.PostEvent ("MenuMusic", EventAction.StopSound, null, gameObject);
	}
	
	public void OnReplayButtonRelease () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
		EventManager.Instance.PostEvent ("MenuMusic", EventAction.PlaySound, null, gameObject);
		EventManager.Instance.PostEvent ("MenuMusic", EventAction.StopSound, null, gameObject);
	}
	
	public void OnReturnToMainMenuButton () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
	}
	
	public void OnFEGeneralButton () 
	{
		EventManager.Instance.PostEvent ("GeneralButton", EventAction.PlaySound, null, gameObject);
	}
	
	public void OnNextPrev () 
	{
		EventManager.Instance.PostEvent ("NextPrevButton", EventAction.PlaySound, null, gameObject);	
	}

	public static void BackBtn()
	{
		SoundMgr.PlayButtonSound("BackButton");
		// The null check makes repeated back presses harmless, and clearing the field afterwards
		// means each stored stinger is stopped only once.
		if(SoundMgr.backButtonKiller != null)
		{
			SoundMgr.StopStinger(SoundMgr.backButtonKiller);
			SoundMgr.backButtonKiller = null;
		}
	}

}
