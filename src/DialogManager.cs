/*
 * Shows and hides a dialog object, pausing the game through GameManager while it is visible and
 * resuming it on hide.
 */
using UnityEngine;

public class DialogManager : MonoBehaviour
{
	public float pauseTimeScale;

	bool isShowing;

	public void show(){
		isShowing = true;
		gameObject.SetActive(true);

		if(Singleton<GameManager>.Instance != null){
			Singleton<GameManager>.Instance.pauseGame(pauseTimeScale);
		}
	}

	public void hide(){
		// The flag makes extra hide calls do nothing, so restartGame runs once per show.
		if(isShowing){
			if(Singleton<GameManager>.Instance != null){
				Singleton<GameManager>.Instance.restartGame();
			}
			gameObject.SetActive(false);
			isShowing = false;
		}
	}
}
