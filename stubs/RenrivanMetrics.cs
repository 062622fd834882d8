// Stand-in for the analytics service (not rebuilt): logs and keeps each event.
using UnityEngine;
using System.Collections.Generic;

public static class RenrivanMetrics
{
    public static List<string> events = new List<string>();

    public static void LogEvent(string name, Dictionary<string, string> parameters, bool timed)
    {
        Debug.Log("Metrics event " + name);
        events.Add(name);
    }
}
