using System.Collections;
using UnityEngine;

/// <summary>
/// Flies this object to a world point taken at the time of the call.
/// </summary>
public class Move : MonoBehaviour
{
    /// <summary>
    /// Waits after seconds, then moves in a straight line to target over duration seconds.
    /// </summary>
    public void moveInstantTargetAfter(Vector3 target, float after, float duration)
    {
        StartCoroutine(move(target, after, duration));
    }

    IEnumerator move(Vector3 target, float after, float duration)
    {
        yield return new WaitForSeconds(after);
        Vector3 start = transform.position;
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            transform.position = Vector3.Lerp(start, target, t / duration);
            yield return null;
        }
        transform.position = target;
    }
}
