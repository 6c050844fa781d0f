/*
 * Click handler that asks the IapManager singleton to run an Android restore.
 */
using UnityEngine;

public class RestoreButton : MonoBehaviour {

	public void onClick () {
		Singleton<IapManager>.Instance.makeAndroidRestore();
	}
}
