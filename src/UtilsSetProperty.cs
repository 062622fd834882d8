/*
 * Each helper assigns a new value through ref only when it differs from the current one, returning
 * true on change so callers can react to real changes only.
 */
using System;
using UnityEngine;

internal static class UtilsSetProperty
{
    public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
    {
        // Both null counts as unchanged; a null current value with a non-null new one always
        // assigns.
        if ((currentValue != null) || (newValue != null))
        {
            if ((currentValue == null) || !currentValue.Equals(newValue))
            {
                currentValue = newValue;
                return true;
            }
        }
        return false;
    }

    public static bool SetColor(ref Color currentValue, Color newValue)
    {
        // Compares each channel with exact float equality.
        if ((currentValue.r != newValue.r) || (currentValue.g != newValue.g) || (currentValue.b != newValue.b) || (currentValue.a != newValue.a))
        {
            currentValue = newValue;
            return true;
        }
        return false;
    }

    public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
    {
        if (!currentValue.Equals(newValue))
        {
            currentValue = newValue;
            return true;
        }
        return false;
    }
}
