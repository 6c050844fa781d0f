/*
 * Compares every listed int pref, read through PrefManager, against its own target with one shared
 * comparison: equal, strictly greater, or strictly less. It passes only if every comparison holds,
 * and subclasses may override the check.
 */
using System;
using UnityEngine;

public class PrefsChecker : MonoBehaviour
{
   public enum Type
    {
        EQUAL,UPPER,LOWER
    }

    [Serializable]
    public struct Element
    {
        public string prefName;
        public int targetValue;
    }

    public Type type;
    public Element[] element;

    public virtual bool isAllPass()
    {
        // Starts true, so an empty element array passes.
        bool allPass = true;

        int curValue = 0;
        switch (type)
        {
            case Type.EQUAL:
                for (int i = 0; i < element.Length; i++)
                {
                    // Names PrefManager does not list read as -1, so, for example, UPPER with
                    // target 0 fails for them.
                    curValue = PrefManager.instance.getIntValue(element[i].prefName);
                    allPass = allPass && (curValue.Equals(element[i].targetValue));
                }      
                break;
            case Type.UPPER:
                for (int i = 0; i < element.Length; i++)
                {
                    curValue = PrefManager.instance.getIntValue(element[i].prefName);
                    // Strict comparison: with target 3, a value of 4 passes but 3 fails.
                    allPass = allPass && (curValue > element[i].targetValue);
                }
                break;
            case Type.LOWER:
                for (int i = 0; i < element.Length; i++)
                {
                    curValue = PrefManager.instance.getIntValue(element[i].prefName);
                    allPass = allPass && (curValue < element[i].targetValue);
                }
                break;
        }

        return allPass;
    }
}
