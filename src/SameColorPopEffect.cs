/*
 * Spawns pooled circle-click effects; play places one only at the popped block's position.
 */
using UnityEngine;
using EZObjectPools;

public class SameColorPopEffect : MonoBehaviour
{
	public EZObjectPool circleClickEffectPool;

	private WaitForSeconds wait = new WaitForSeconds(0.03f);

	public void play(Vector3 srcBlockPos, Vector3 PopedBlockPos)
	{
		makeCircleClick(PopedBlockPos);
	}

	public void makeCircleClick(Vector3 pos, int sequence = 1)
	{
		GameObject circleClickInstance;
		circleClickEffectPool.TryGetNextObject(Vector3.one, Quaternion.identity, out circleClickInstance);
		// The pool hands the object out at Vector3.one, so it is moved to the requested position
		// afterwards.
		circleClickInstance.transform.position = pos;
	}
}
