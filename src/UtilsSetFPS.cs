/*
 * Sets Application.targetFrameRate to fps once, when the component starts.
 */
using UnityEngine;

public class UtilsSetFPS : MonoBehaviour
{
    public int fps = 60;

    void Start()
    {
        Application.targetFrameRate = fps;
    }
}
