/*
 * Swaps the sprite shown for one body part, on either a SpriteRenderer or a TDQSpriteSplit on the
 * same object.
 */
using UnityEngine;

public class EKSpriteChanger : MonoBehaviour 
{
    public enum Parts
    {
        Helmet,
        Body,
        Foot,
        Hand,
        Cape,
        LowerLeg,
        LowerArm,
        UpperLeg,
        UpperArm
    }

    public Parts part;
    SpriteRenderer srenderer;
    TDQSpriteSplit qSpriteSplit;

	// Use this for initialization
	void Awake () 
	{
        // A SpriteRenderer is preferred; TDQSpriteSplit is looked up only when there is none.
        srenderer = GetComponent<SpriteRenderer>();
        if (srenderer == null)
        {
            qSpriteSplit = GetComponent<TDQSpriteSplit>();
        }
    }

    public void Change (Sprite sprite)
    {
        // Repeats the lookup when nothing is cached, so it works even before Awake has run. With
        // neither component present, the call does nothing.
        if (srenderer == null)
        {
            srenderer = GetComponent<SpriteRenderer>();
            qSpriteSplit = GetComponent<TDQSpriteSplit>();
        }

        if (srenderer != null)
        {
            srenderer.sprite = sprite;
        }
        else
        if(qSpriteSplit != null)
        {
            qSpriteSplit.Sprite = sprite;
        }
	}
}
