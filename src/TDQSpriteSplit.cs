/*
 * A component holding one Sprite reference for other code.
 */
using UnityEngine;

public class TDQSpriteSplit : MonoBehaviour
{
    public Sprite Sprite;
}
