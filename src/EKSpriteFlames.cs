/*
 * Animates flame sprites across several SpriteRenderers, in edit mode as well as play mode, by
 * advancing frameNumber by real elapsed time × speed. Each image adds an entry from offsets,
 * reused cyclically, so the images are out of step. Update calls OnValidate, so the same code runs
 * every frame and on Inspector edits.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EKSpriteFlames : MonoBehaviour {

    
    public float speed;
    public float frameNumber;
    public Sprite[] sprites;
    public SpriteRenderer[] images;
    public float[]  offsets;

	void OnValidate () 
    {
	    float now = Time.realtimeSinceStartup;
        float delta = now - lastTime;
        // The first call uses zero elapsed time instead of the whole time since startup.
        if(lastTime == 0) delta = 0;
        lastTime = now;

        frameNumber += delta * speed;

        for(int i = images.Length - 1; i >= 0; i--)
        {
            float fnum = Mathf.Abs(frameNumber);

            if (offsets.Length > 0)
                fnum += offsets[i % offsets.Length];

            // For example, frameNumber 3.4 plus offset 2 is 5.4, which rounds to 5 and with four
            // sprites picks index 1.
            Sprite newSprite = sprites[Mathf.RoundToInt(fnum) % sprites.Length];
            if(newSprite != images[i].sprite)
            {
                images[i].sprite = newSprite;
            }
        }	
	}

    float lastTime;

    void Update()
    {
        OnValidate();
    }
}
