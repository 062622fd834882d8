/*
 * Hides toasts by deactivating every direct child at once; animate is not read.
 */
using UnityEngine;

public class UIToast : MonoBehaviour
{
    public void HideToasts(bool animate)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
