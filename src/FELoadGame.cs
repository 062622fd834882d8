/*
 * Applies choices by index. SetEvel gives every EKSpriteChanger under the rider the outfit sprite
 * at its part's number. SetBike stores the chosen bike's numericID, not its list index, as the
 * selected bike.
 */
using UnityEngine;

public class FELoadGame : MonoBehaviour
{
    public void SetEvel(int outfitNum)
    {
        EKOutfitDef outfit = UtilsMonoSceneSingleton<EKOutfitMgr>.Instance.outfits[outfitNum];
        foreach (EKSpriteChanger changer in EKGame.Evel.GetComponentsInChildren<EKSpriteChanger>())
        {
            changer.Change(outfit.sprites[(int)changer.part]);
        }
    }

    public void SetBike(int bikeNum)
    {
        EKBikeMgr.SelectedBikeID = UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes[bikeNum].numericID;
    }
}
