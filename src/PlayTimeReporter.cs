/*
 * Adds one to the stored play-time counter each time this component starts.
 */
using Tan;
using UnityEngine;

public class PlayTimeReporter : MonoBehaviour
{
    private void Start()
    {
        Singleton<Tan.Application>.Instance.playTimeCounter.AddCounter();
    }
}
