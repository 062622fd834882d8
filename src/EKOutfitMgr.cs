/*
 * Keeps the outfit list and counts the owned ones by filtering on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class EKOutfitMgr : MonoBehaviour
{
    public List<EKOutfitDef> outfits = new List<EKOutfitDef>();

    public int GetNumOutfitsOwned()
    {
        return outfits.FindAll(o => o.owned).Count;
    }
}
