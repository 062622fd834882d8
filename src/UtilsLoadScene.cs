/*
 * Keeps the names of scenes still loading. Remove drops the first match, and AllLoaded is true
 * once the list is empty.
 */
using System.Collections.Generic;

public static class UtilsLoadScene
{
    // Names of the scenes still loading.
    public static List<string> loading = new List<string>();

    public static bool AllLoaded()
    {
        return loading.Count == 0;
    }

    public static void Remove(string name)
    {
        loading.Remove(name);
    }
}
