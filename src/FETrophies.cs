/*
 * Moves on from this screen by popping up the Goals scene with no user data.
 */
using UnityEngine;

public class FETrophies : MonoBehaviour
{
    public static void NextEndRunScreen()
    {
        UtilsHistory.PopUp("Goals", null);
    }
}
