/*
 * Loads targetScene on Start or when goToScene is called, either synchronously or asynchronously.
 * The async path holds back scene activation and releases it after loadSec seconds, or at once
 * when loadSec is 0.
 */
using UnityEngine;
using System.Collections;

public class GoTo : MonoBehaviour {

	public string targetScene;
	public bool goOnStart = true;
	public bool isAsync;
	public float loadSec;

	AsyncOperation async;
	void Start () {
		if (goOnStart) {			
			if(isAsync){
				StartCoroutine(loadSceneAsync());	
			}else{		
				Application.LoadLevel(targetScene);	
			}
		}		
	}

	IEnumerator loadSceneAsync(){
		async = Application.LoadLevelAsync (targetScene);
		// Activation stays blocked during the wait, so the loaded scene does not replace the
		// current one early.
		async.allowSceneActivation = false;
		if(!loadSec.Equals(0)){
			yield return new WaitForSeconds(loadSec);
			async.allowSceneActivation = true;
		}else{
			async.allowSceneActivation = true;
		}

	}

	public void goToScene(){
		if(isAsync){
			StartCoroutine(loadSceneAsync());	
		}else{		
			Application.LoadLevel(targetScene);	
		}	
	}
	
}
