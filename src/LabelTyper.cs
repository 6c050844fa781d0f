/*
 * Types sentence into a UILabel one character every typePeriod seconds, starting when the object
 * is enabled.
 */
using UnityEngine;
using System.Collections;

public class LabelTyper : MonoBehaviour
{
	public string sentence;
	public float typePeriod; 

    public bool startOnEnable = true;

	UILabel uiLabel;

	void Awake(){
		uiLabel = GetComponent<UILabel>();
	}

	void OnEnable(){
        if (startOnEnable)
        {
		    StartCoroutine(typeCoroutine());
        }
	}

	IEnumerator typeCoroutine(){
		WaitForSeconds wait = new WaitForSeconds(typePeriod);
		for(int i = 0; i < sentence.Length; i++){
			// Characters are appended to whatever the label already holds, so enabling the object
			// again adds the sentence a second time instead of restarting it.
			uiLabel.text += sentence[i];
			yield return wait;
		}
	}
}
