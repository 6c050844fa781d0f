using UnityEngine;

/// <summary>
/// Coroutine helpers.
/// </summary>
public static class DalleMex
{
    /// <summary>
    /// A yield that waits in unscaled time, so it runs on while timeScale is 0.
    /// </summary>
    public static WaitForSecondsRealtime WaitForRealSeconds(float seconds)
    {
        return new WaitForSecondsRealtime(seconds);
    }
}
