/*
 * Registers each named member of a component in a static list as it is constructed. It looks the
 * member up by reflection first as an instance field, then as an instance property, public or not.
 * Value reads and writes through whichever was found, casting to float, so the member must be a
 * float. Save writes every registered value to PlayerPrefs under its name; Load copies back only
 * the keys present and leaves the others as they are.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

// A debug-tweakable float bound to a field or property (public or not) of a component.
public class BindItem
{
    const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Every item ever constructed stays here. Items with the same name share one PlayerPrefs key,
    /// and the last one saved wins.
    /// </summary>
    public static List<BindItem> items = new List<BindItem>();

    public string name;
    Object target;
    FieldInfo fieldInfo;
    PropertyInfo propertyInfo;

    public BindItem(string name, Object target, string member)
    {
        this.name = name;
        this.target = target;
        fieldInfo = target.GetType().GetField(member, flags);
        if (fieldInfo == null)
        {
            propertyInfo = target.GetType().GetProperty(member, flags);
        }
        items.Add(this);
    }

    public float Value
    {
        get { return (float)(fieldInfo != null ? fieldInfo.GetValue(target) : propertyInfo.GetValue(target, null)); }
        set
        {
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
            else
            {
                propertyInfo.SetValue(target, value, null);
            }
        }
    }

    public static void Save()
    {
        foreach (BindItem item in items)
        {
            PlayerPrefs.SetFloat(item.name, item.Value);
        }
    }

    public static void Load()
    {
        foreach (BindItem item in items)
        {
            if (PlayerPrefs.HasKey(item.name))
            {
                item.Value = PlayerPrefs.GetFloat(item.name);
            }
        }
    }
}
