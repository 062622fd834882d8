/*
 * Keeps the helmet list and counts the owned ones by filtering on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class EKHelmetMgr : MonoBehaviour
{
    public List<EKHelmetDef> helmets = new List<EKHelmetDef>();

    public int GetNumHelmetsOwned()
    {
        return helmets.FindAll(h => h.owned).Count;
    }
}
