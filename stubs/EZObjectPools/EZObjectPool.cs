// Stand-in for the EZ Object Pools plug-in: a pool of inactive copies of Template, made in Awake
// and kept under the pool's object. TryGetNextObject hands out the first
// inactive copy, placed and activated, and makes one more when all are in use and AutoResize is on.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools
{
	public class EZObjectPool : MonoBehaviour
	{
		public GameObject Template;
		public int PoolSize;
		public bool AutoResize;
		public List<GameObject> ObjectList = new List<GameObject>();

		void Awake()
		{
			while (ObjectList.Count < PoolSize) NewObject();
		}

		GameObject NewObject()
		{
			GameObject o = Instantiate(Template) as GameObject;
			o.transform.parent = transform;
			o.SetActive(false);
			ObjectList.Add(o);
			return o;
		}

		public bool TryGetNextObject(Vector3 pos, Quaternion rot, out GameObject obj)
		{
			obj = null;
			foreach (GameObject o in ObjectList)
				if (o != null && !o.activeSelf) { obj = o; break; }
			if (obj == null && AutoResize) obj = NewObject();
			if (obj == null) return false;
			obj.transform.position = pos;
			obj.transform.rotation = rot;
			obj.SetActive(true);
			return true;
		}
	}
}
