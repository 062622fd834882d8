// Replacement for the GoKit tween library (no registry serves it): what a tween animates and how.
using UnityEngine;
using System.Collections.Generic;

public class GoTweenConfig
{
    internal class Property
    {
        public string name;
        public Vector3 end;
        public bool isRelative;
    }

    internal List<Property> properties = new List<Property>();
    internal GoEaseType easeType = GoEaseType.Linear;

    public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false)
    {
        properties.Add(new Property { name = null, end = endValue, isRelative = isRelative });
        return this;
    }

    public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative = false)
    {
        properties.Add(new Property { name = propertyName, end = new Vector3(endValue, 0, 0), isRelative = isRelative });
        return this;
    }

    public GoTweenConfig setEaseType(GoEaseType easeType)
    {
        this.easeType = easeType;
        return this;
    }
}
