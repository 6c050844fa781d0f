/*
 * Animates a label as word followed by 0 to dotNum dots, stepping every interval seconds. It
 * either wraps around or bounces back and forth. All the strings are built once in Awake.
 */
using UnityEngine;
using System.Collections;

public class LoadingDot : MonoBehaviour
{
	public string word;
	public int dotNum;
	public bool isBoomerang;

	[Range(0.1f,3f)]
	public float interval = 1f;
	public bool makeOnEnable = true;

	UILabel label;
	string[] dottedWord;

	void Awake(){
		label = GetComponent<UILabel>();	
		initDottedWordCache();
	}

	void initDottedWordCache(){
		// The array holds dotNum + 1 entries: with dotNum 3, they are word plus 0, 1, 2 and 3
		// dots.
		dottedWord = new string[dotNum + 1];
		string temp = word;
		for(int i = 0; i < dottedWord.Length; i++){
			dottedWord[i] = temp;
			temp += ".";
		}	
	}
	void OnEnable(){
		if(makeOnEnable){
			// Stopping first keeps two loops from writing the label at the same time.
			StopAllCoroutines();
			StartCoroutine(makeDotCoroutine());	
		}
	}

	IEnumerator makeDotCoroutine(){
		int currentIndex = 0;
		//forward, backward sign
		int sign = 1;

		WaitForSeconds wait = new WaitForSeconds(interval);

		while(1 > 0){
			// The wait comes first, so the label keeps its old text for one interval.
			yield return wait;
			label.text = dottedWord[currentIndex];
			
			// With four entries, bouncing shows 0,1,2,3,2,1,0,1,… and the plain mode shows
			// 0,1,2,3,0,1,….
			if(isBoomerang){
				if(currentIndex.Equals(dottedWord.Length - 1)){
					sign = -1;
				}
				else if(currentIndex.Equals(0)){
					sign = 1;
				}
				currentIndex += sign;
			}
			else{
				currentIndex++;
				if(currentIndex.Equals(dottedWord.Length)){
					currentIndex = 0;
				}
			}
		}
		

	}

	public void makeDot(){
		StopAllCoroutines();
		StartCoroutine(makeDotCoroutine());	
	}

}
