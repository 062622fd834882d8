/*
 * Writes each item's name and current value into the text at the same index; the refresh argument
 * is not read.
 */
using UnityEngine;
using System.Collections.Generic;

public class BindUGUIList : MonoBehaviour
{
    public List<BindItem> items = new List<BindItem>();
    // texts[i] shows items[i].
    public List<UIText> texts = new List<UIText>();

    public void UpdateList(bool refresh)
    {
        for (int i = 0; i < items.Count; i++)
        {
            // texts must have at least as many entries as items, or this indexing throws.
            texts[i].Text = items[i].name + ": " + items[i].Value;
        }
    }
}
