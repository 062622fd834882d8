/*
 * Keeps the names of scenes still loading; AllLoaded is true when none remain, including before
 * any were added.
 */
using System;
using System.Collections.Generic;

namespace Phi
{
    public static class MultisceneLoadManager
    {
        public static event Action onAllLoaded;
        // Names of the scenes still loading.
        public static List<string> loading = new List<string>();

        public static bool AllLoaded()
        {
            return loading.Count == 0;
        }
    }
}
