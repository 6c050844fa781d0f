/*
 * Counts app launches in PlayerPrefs under "launchCounter". Each Awake of this component adds one
 * to the stored total and exposes the new total through Count.
 */
using UnityEngine;
using Tan;

namespace Tan
{
	public class LaunchAppCounter : MonoBehaviour {
	    int count;

	    public int Count{
	    	get{ return count; }
	    }

	    void Awake () {
	    	Init();

	    	AddCounter();
	    }

	    void Init(){
	    if(!PlayerPrefs.HasKey("launchCounter"))
	    	PlayerPrefs.SetInt("launchCounter", 0);		
	    }

	    void AddCounter(){
	    count = PlayerPrefs.GetInt("launchCounter");
	    	// The pre-increment means the stored value and count both hold the new total: a stored
	    	// 4 becomes 5 in both.
	    	PlayerPrefs.SetInt("launchCounter",
	    	 							 ++count);
	    }
	}
}
