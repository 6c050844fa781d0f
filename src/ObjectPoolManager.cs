/*
 * Single access point to an array of EZObjectPool instances. pool takes an object from the pool at
 * index id, placed at the given position and rotation, and returns it through obj.
 */
using UnityEngine;
using EZObjectPools;

public class ObjectPoolManager : MonoBehaviour
{
  public EZObjectPool[] pools;

  public static ObjectPoolManager instance{
  				get;set;
  }

	void Awake ()
	{
    if(instance == null){
      instance = this.GetComponent<ObjectPoolManager>();
    }
	}

  public void pool(int id,
        Vector3 position, 
        Quaternion rotation, 
        out GameObject obj){

    // id indexes the inspector array directly, so an id outside it throws
    // IndexOutOfRangeException.
    pools[id].TryGetNextObject(
        position,
        rotation,
        out obj
        );
    }
}
