/*
 * Every 0.1 seconds, checks how far the transform has moved since the last reported position. Once
 * that reaches deltaDistance, it records the new position and passes it to onPositionOverDelta.
 */
using System.Collections;
using UnityEngine;

public class PositionWatcher : MonoBehaviour
{
    public float deltaDistance;
    private Transform thisTrans;

    public delegate void OnPositionOverDelta(Vector3 currentPosition);
    public OnPositionOverDelta onPositionOverDelta;


    private void Awake()
    {
        thisTrans = transform;
    }

    private void Start()
    {
        StartCoroutine(watch());
    }

    IEnumerator watch()
    {
        Vector3 oldPosition = thisTrans.position;
        WaitForSeconds wait = new WaitForSeconds(0.1f);
        while(true)
        {
            if (deltaDistance <= Vector3.Distance( oldPosition, thisTrans.position))
            {
                // Resetting the reference here makes each report measure from the previous report,
                // not from the start.
                oldPosition = thisTrans.position;

                if (onPositionOverDelta != null)
                {
                    onPositionOverDelta(thisTrans.position);
                }
            }
            yield return wait;
        }
    }


}
