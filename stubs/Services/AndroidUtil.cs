// Stands in for the Android check of whether another app is installed. This machine is no phone,
// so no app is installed; the question prints a line.
using UnityEngine;

public static class AndroidUtil
{
    public static bool IsAppInstalled(string packageName)
    {
        Engine.Out.WriteLine("app check: " + packageName + " is not installed");
        return false;
    }
}
