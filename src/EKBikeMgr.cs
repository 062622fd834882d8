using UnityEngine;
using System.Collections.Generic;

public class EKBikeMgr : MonoBehaviour
{
    public List<EKBikeDef> bikes = new List<EKBikeDef>();
    public static int SelectedBikeID;

    public static EKBikeDef GetBikeByID(int id)
    {
        return UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.Find(b => b.numericID == id);
    }

    public int GetNumBikesOwned()
    {
        return bikes.FindAll(b => b.owned).Count;
    }

    // The bike to hint about: the selected one if its upgrade is affordable, else the first
    // affordable bike not owned, else -1.
    public int ShowUpgradeHintMsg()
    {
        Currency coins = CurrencyManager.GetCurrency(Currencies.Coins);
        int left = coins.Received - coins.Spent;

        EKBikeDef selected = bikes.Find(b => b.numericID == SelectedBikeID);
        if (selected != null && left >= selected.upgradePrice)
        {
            return selected.numericID;
        }
        EKBikeDef affordable = bikes.Find(b => !b.owned && b.price <= left);
        return affordable != null ? affordable.numericID : -1;
    }
}
