using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

// A debug-tweakable float bound to a field or property (public or not) of a component.
public class BindItem
{
    const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static List<BindItem> items = new List<BindItem>();

    public string name;
    Object target;
    string member;

    public BindItem(string name, Object target, string member)
    {
        this.name = name;
        this.target = target;
        this.member = member;
        items.Add(this);
    }

    public float Value
    {
        get
        {
            FieldInfo info = target.GetType().GetField(member, flags);
            if (info != null)
            {
                return (float)info.GetValue(target);
            }
            return (float)target.GetType().GetProperty(member, flags).GetValue(target, null);
        }
        set
        {
            FieldInfo info = target.GetType().GetField(member, flags);
            if (info != null)
            {
                info.SetValue(target, value);
            }
            else
            {
                target.GetType().GetProperty(member, flags).SetValue(target, value, null);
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
