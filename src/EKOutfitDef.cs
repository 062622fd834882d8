using UnityEngine;

[System.Serializable]
public class EKOutfitDef
{
    public bool owned;
    // One sprite per EKSpriteChanger.Parts, indexed by (int)part.
    public Sprite[] sprites;
}
