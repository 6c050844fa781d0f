/*
 * Returns every object in the enemy, thumb and death-particle pools to the inactive state by
 * deactivating each one.
 */
using UnityEngine;
using EZObjectPools;

public class PoolManager : MonoBehaviour
{
	public EZObjectPool[] enemyPools;
	public EZObjectPool thumbPool;
	public EZObjectPool deadParticlePool;

	public void resetPool(){
		for(int i = 0; i < enemyPools.Length; i++){
			// Objects are deactivated whether or not they were active, and none are destroyed, so
			// the pool sizes stay the same.
			for(int j = 0; j <  enemyPools[i].ObjectList.Count; j++){
				enemyPools[i].ObjectList[j].SetActive(false);
			}
		}

		for(int i = 0; i < thumbPool.ObjectList.Count; i++){
			thumbPool.ObjectList[i].SetActive(false);
		}

		for(int i = 0; i < deadParticlePool.ObjectList.Count; i++){
			deadParticlePool.ObjectList[i].SetActive(false);
		}
	}
}
