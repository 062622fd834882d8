// Replacement for the GoKit tween library (no registry serves it): one running tween. A localPosition
// property moves a Transform; a float property is read and written by name on the target.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class GoTween : AbstractGoTween
{
    float duration;
    float elapsed;
    GoEaseType easeType;
    List<Action<float>> setters = new List<Action<float>>();

    public GoTween(object target, float duration, GoTweenConfig config)
    {
        this.duration = duration;
        easeType = config.easeType;
        foreach (GoTweenConfig.Property p in config.properties)
        {
            if (p.name == null)
            {
                Transform t = (Transform)target;
                Vector3 start = t.localPosition;
                Vector3 end = p.isRelative ? start + p.end : p.end;
                setters.Add(k => t.localPosition = start + (end - start) * k);
            }
            else
            {
                PropertyInfo prop = target.GetType().GetProperty(p.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                float start = (float)prop.GetValue(target);
                float end = p.isRelative ? start + p.end.x : p.end.x;
                setters.Add(k => prop.SetValue(target, start + (end - start) * k));
            }
        }
    }

    /// <summary>
    /// Advances the tween; true once it has reached its end.
    /// </summary>
    internal bool update(float deltaTime)
    {
        elapsed += deltaTime;
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
        if (easeType == GoEaseType.CubicInOut)
        {
            t = t < 0.5f ? 4f * t * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) * (2f - 2f * t) / 2f;
        }
        foreach (Action<float> set in setters)
        {
            set(t);
        }
        return elapsed >= duration;
    }

    public override void destroy()
    {
        Go.remove(this);
    }
}
