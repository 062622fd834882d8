/*
 * Swims each shark back and forth along its local x between 0 and end's local x, shrinking it
 * toward zero scale near either edge and flipping its sprite when it turns. Start records each
 * shark's start position, sprite and initial heading. Turns are made by flipping the sign of the
 * shark's entry in speeds, and OnRestart puts back the positions and positive speeds.
 */
using UnityEngine;

public class EKSharks : MonoBehaviour {
    public Transform[]  sharks;
    public Transform    end;
    public float[]      speeds;
    /// <summary>
    /// Distance from either edge over which a shark shrinks before it turns.
    /// </summary>
    public float turnDistance;

    TDQSprite9[] sprites;
    float[]     directions;
    Vector3[]     starts;

    /// <summary>
    /// Right edge of the swim range, taken from end's local x; the left edge is local x 0.
    /// </summary>
    float       maxX;

	// Use this for initialization
	void Start () 
	{
        maxX = end.transform.localPosition.x;
        starts = new Vector3[sharks.Length];
        directions = new float[sharks.Length];
        sprites = new TDQSprite9[sharks.Length];
        for(int i = 0; i < sharks.Length; i++)
        {
            starts[i] = sharks[i].localPosition;
            sprites[i] = sharks[i].GetComponent<TDQSprite9>();

            // Initial heading is +1 for an unflipped sprite and -1 otherwise; each frame moves the
            // shark by direction × speed × deltaTime.
            directions[i] = (sprites[i].TransformMode == TDBitmap.TransformModes.D0) ? 1f : -1f;
        }
    }

    void OnRestart()
    {
        for (int i = 0; i < sharks.Length; i++)
        {
            sharks[i].localPosition = starts[i];
            sprites[i].TransformMode = (directions[i] >= 0f) ? TDBitmap.TransformModes.D0 : TDBitmap.TransformModes.D1_FlippedVertical;
            sprites[i].Anchor = (sprites[i].TransformMode == TDBitmap.TransformModes.D0) ? TDQuad.Anchors.D8 : TDQuad.Anchors.D8;

            // Speed signs flip on every turn, so making them positive restores each shark's
            // heading from Start.
            speeds[i] = Mathf.Abs(speeds[i]);
        }
    }
	
	// Update is called once per frame
	void Update () 
	{
        for (int i = 0; i < sharks.Length; i++)
        {
            Vector3 pos = sharks[i].localPosition;

            pos.x += directions[i] * speeds[i] * Time.deltaTime;

            bool turn = false;
            float scale = 1f;

            // Near either edge, scale is the distance to that edge over turnDistance. With
            // turnDistance 2, x 0.5 gives 0.25, and with maxX 10, x 9 gives 0.5. Reaching or
            // passing an edge sets turn.
            if(pos.x <= turnDistance)
            {
                turn = (pos.x <= 0f);
                scale = pos.x / turnDistance;
            }
            else
            if(pos.x >= maxX - turnDistance)
            {
                turn = (pos.x >= maxX);
                scale = (maxX - pos.x) / turnDistance;
            }

            if (scale < 0f) scale = 0f;
            // The turn starts from the edge itself, so a long frame cannot leave the shark past it.
            pos.x = Mathf.Clamp(pos.x, 0f, maxX);

            sharks[i].localPosition = pos;

            sharks[i].localScale = Vector3.one * scale;

            if (turn)
            {
                speeds[i] = -speeds[i];
                // The sprite is unflipped when direction × speed is positive.
                sprites[i].TransformMode = (directions[i] * speeds[i] >= 0f) ? TDBitmap.TransformModes.D0 : TDBitmap.TransformModes.D1_FlippedVertical;
                sprites[i].Anchor = (sprites[i].TransformMode == TDBitmap.TransformModes.D0) ? TDQuad.Anchors.D8 : TDQuad.Anchors.D8;
            }
        }	
	}
}
