/*
 * Spawns pooled explosion effects at a position: a star for a successful pop, and a wrong-input
 * effect plus its sound for a miss. The pools are found in Start, so neither method may be called
 * before Start has run.
 */
using UnityEngine;
using EZObjectPools;

public class TouchEffector : MonoBehaviour 
{
	private EZObjectPool starEffectPool;
	private EZObjectPool wrongInputEffectPool;

	private void Start()
	{
		PoolContainer poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
		starEffectPool = poolContainer.getPool("Effect_Explosion_Star");
		wrongInputEffectPool = poolContainer.getPool("Effect_Explosion_Wrong_Input");
	}

	public void makeStarEffect(Vector3 pos)
	{
		GameObject effectInstance;
		starEffectPool.TryGetNextObject(pos, Quaternion.identity, out effectInstance);
	}

	public void makeWrongInputEffect(Vector3 pos)
	{
		GameObject effectInstance;
		wrongInputEffectPool.TryGetNextObject(pos, Quaternion.identity, out effectInstance);
		SoundManager.instance.playEffect("wrong_input", false, false);
	}
}
