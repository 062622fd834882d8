/*
 * Scrolls a credits ScrollRect automatically. On entering, it jumps to the top, waits for wait
 * seconds, and then tweens the vertical position to scrollTo over scrollDuration. A user scroll
 * cancels the tween and starts the wait again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FECredits : MonoBehaviour 
{
	public float scrollDuration = 1f;
	public ScrollRect scroll;
	public float scrollTo;
	public float wait = 0;
	public GoEaseType scrollEase;
	/// <summary>
	/// A property so that the Go tween can animate it by the name "ScrollPos".
	/// </summary>
	public float ScrollPos
	{
		get{ return scroll.verticalNormalizedPosition;}
		set{scroll.verticalNormalizedPosition = value;}
	}


	private AbstractGoTween tween;
	private float timer = 0;

	private void OnEnter()
	{
		ScrollPos = 1;
		timer = wait;
	}
	private void Update()
	{
		// A negative timer means the tween has already started. For example, with wait 2, the
		// tween starts on the frame the timer drops below zero, and later frames do nothing.
		if(timer < 0)
			return;

		timer -= Time.deltaTime;
		if(timer < 0)
		{
			tween = Go.to(this, scrollDuration, new GoTweenConfig().floatProp("ScrollPos", scrollTo, false).setEaseType(scrollEase));
		}
	}	
	public void ScrollChanged()
	{
		if(tween!=null)
		{
			tween.destroy();
			tween = null;
		}
		timer = wait;
	}

	public void OnHelp()
	{
		UtilsMonoSceneSingleton<EKHelpShift>.Instance.DoFeedback();
	}
}
