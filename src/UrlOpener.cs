using UnityEngine;

public class UrlOpener : MonoBehaviour {

	public string url;
	public bool openOnStart;
	// Use this for initialization
	void Start () {
		// Without openOnStart, nothing opens until openUrl is called from an event.
		if(openOnStart){
			openUrl();
		}
	}

	public void openUrl(){
		Application.OpenURL(url);
	}
}
