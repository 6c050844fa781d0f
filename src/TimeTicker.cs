using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// After start(), invokes every onTick event once each TickInterval seconds.
/// </summary>
public class TimeTicker : MonoBehaviour
{
    public UnityEvent[] onTick;
    [SerializeField]
    float tickInterval = 1f;

    public float TickInterval { set { tickInterval = value; } }

    public void start()
    {
        // A second start restarts the count instead of adding another tick.
        CancelInvoke("tick");
        InvokeRepeating("tick", tickInterval, tickInterval);
    }

    void tick()
    {
        for (int i = 0; i < onTick.Length; i++)
        {
            onTick[i].Invoke();
        }
    }
}
