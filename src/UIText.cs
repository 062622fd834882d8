/*
 * Holds a text string that other components write.
 */
using UnityEngine;

public class UIText : MonoBehaviour
{
    public string Text;
}
