// Replacement for the GoKit tween library (no registry serves it): the updater that runs tweens.
using UnityEngine;
using System.Collections.Generic;

public class Go : MonoBehaviour
{
    static Go instance;
    List<GoTween> tweens = new List<GoTween>();

    public static GoTween to(object target, float duration, GoTweenConfig config)
    {
        if (instance == null)
        {
            instance = new GameObject("GoKit").AddComponent<Go>();
        }
        GoTween tween = new GoTween(target, duration, config);
        instance.tweens.Add(tween);
        return tween;
    }

    internal static void remove(GoTween tween)
    {
        if (instance != null)
        {
            instance.tweens.Remove(tween);
        }
    }

    void Update()
    {
        foreach (GoTween tween in tweens.ToArray())
        {
            if (tween.update(Time.deltaTime))
            {
                tweens.Remove(tween);
            }
        }
    }
}
