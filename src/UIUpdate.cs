/*
 * Turns this component's enabled flag off or on.
 */
using UnityEngine;

public class UIUpdate : MonoBehaviour
{
    public void Disable()
    {
        enabled = false;
    }

    public void Enable()
    {
        enabled = true;
    }
}
