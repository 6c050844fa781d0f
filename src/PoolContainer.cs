using UnityEngine;
using EZObjectPools;

/// <summary>
/// Holds the object pools as children, each named after what it gives out (a block prefab name,
/// "Effect_Targeting", a furniture name...).
/// </summary>
public class PoolContainer : MonoBehaviour
{
	public EZObjectPool getPool(string name)
	{
		return transform.Find(name).GetComponent<EZObjectPool>();
	}

	public GameObject getObject(string name)
	{
		return getObject(name, Vector3.zero);
	}

	/// <summary>
	/// The object comes out active at position.
	/// </summary>
	public GameObject getObject(string name, Vector3 position)
	{
		GameObject obj;
		getPool(name).TryGetNextObject(position, Quaternion.identity, out obj);
		return obj;
	}
}
