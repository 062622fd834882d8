/*
 * Slides moveThis between its starting local position and that position plus hiddenOffset, either
 * at once or with a Go tween over duration using easeType. The visible position is captured once
 * by Init, on Awake or on the first Show. Showing the bar also moves the background to the
 * showingBar state.
 */
using UnityEngine;

public class EKShowHideBar : MonoBehaviour {
    public Transform moveThis;
    public Vector2   hiddenOffset;
    public float duration;

    public EKBackgroundBarState showingBar;

    public GoEaseType easeType = GoEaseType.CubicInOut;

    bool initialized = false;
    AbstractGoTween tween;

    Vector3 visiblePos;

    bool showing = true;

    public void Awake()
    {
        Init();
    }

    void Init()
    {
        if(!initialized)
        {
            visiblePos = moveThis.localPosition;
            initialized = true;
        }
    }
    
    public void Show(bool show, bool instant = false)
    {
        Init();
        
        // Acts only on a real change unless instant is set. Any running tween is destroyed first
        // so that two tweens never drive the position together.
        if (showing != show || instant)
        {
            if (tween != null)
            {
                tween.destroy();
            }
            // The hidden position is always measured from the captured visible position, so
            // repeated calls cannot drift.
            Vector3 pos = visiblePos;
            if (!show)
            {
                pos += (Vector3)hiddenOffset;
            }

            if (instant)
            {
                moveThis.localPosition = pos;
            }
            else
            {
                tween = Go.to(moveThis, duration, new GoTweenConfig().localPosition(pos, false).setEaseType(easeType));
            }
            if (show)
            {
                EKBackground.TransitionToState(showingBar);
            }
        }

        showing = show;
    }
}
