/*
 * Swaps the HUD from the play buttons to the crashed buttons by toggling their GameObjects; both
 * must be assigned.
 */
using UnityEngine;

public class FEHUD : MonoBehaviour
{
    public GameObject playButtons;
    public GameObject crashedButtons;

    public void CrashedButtons()
    {
        playButtons.SetActive(false);
        crashedButtons.SetActive(true);
    }
}
