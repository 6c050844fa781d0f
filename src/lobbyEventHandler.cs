/*
 * Drives the lobby scene. On Start it plays background music chosen by the stored mode, may
 * schedule the rating dialog, and shows ads if noAds is not bought. Its buttons open other scenes,
 * links, and the platform leaderboard and achievements. The in-game and boss-mode routes fade out,
 * wait one second and load asynchronously, guarded by canChangeScene.
 */
using UnityEngine;
using System.Collections;
using Seltenex;
using System;

public class lobbyEventHandler : MonoBehaviour{
	public DialogManager rateDialog;
	public SceneAnimationManager sceneAnim;

	public AudioClip[] bgms;

	/// <summary>
	/// Cleared by the first faded scene change and never set back here, so later calls to either
	/// route are ignored.
	/// </summary>
	bool canChangeScene = true;

	// Use this for initialization
	void Start () {

		// Mode 0 uses the first clip and any other mode the second, so bgms needs at least two
		// entries.
		if (PrefManager.instance.getIntValue("mode").Equals(0)) {
			SoundManager.instance.setBgm (bgms [0]);
		} else {
			SoundManager.instance.setBgm (bgms [1]);
		}
		SoundManager.instance.playBgm ();
        // A stored value of 4 schedules the dialog and sets the value to 5 at once. showRateDialog
        // then stores 1 once the dialog is shown.
        if (PrefManager.instance.getIntValue("didRate").Equals(4))
        {
            Invoke("showRateDialog", 0.3f);
            PrefManager.instance.setIntValue("didRate", 5);
        }

        if (PrefManager.instance.getIntValue("noAds").Equals(0))
        {
            Percent.CrossPromotion.showAds(true);
        }
	}

	public void onChangeMode(){
		SoundManager.instance.stopBgm ();
		if (PrefManager.instance.getIntValue("mode").Equals(0)) {
			SoundManager.instance.setBgm (bgms [0]);
		} else {
			SoundManager.instance.setBgm (bgms [1]);
		}
		SoundManager.instance.playBgm ();
	}

    private void showRateDialog()
    {
        rateDialog.show();
        PrefManager.instance.setIntValue("didRate", 1);
    }

	public void goInGameScene(){
		if (canChangeScene) {
			canChangeScene = false;
			if (sceneAnim != null) {
				sceneAnim.fadeOutScene ();
			}
			// Loading starts one second after fadeOutScene is called.
			Invoke ("startLoadIngameCoroutine", 1f);
		}
	}

	void startLoadIngameCoroutine(){
		StartCoroutine (loadIngameAsync ());
	}
    IEnumerator loadIngameAsync()
    {
        AsyncOperation async = Application.LoadLevelAsync("InGame");
        // Yields each frame until the load reports done.
        while (!async.isDone)
        {
            yield return null;
        }
        async.allowSceneActivation = true;
    }
	public void goCharacterChange(){
        // Loads immediately, with no fade and no canChangeScene check.
        Application.LoadLevel("VerticalScroll");
	}
	public void goMagicChange(){
        Application.LoadLevel("SelectMultiItem");
	}
	public void goFacebook(){
		Application.OpenURL (CheckList.facebookUrl);
	}
	public void goYoutube(){
		Application.OpenURL (CheckList.youtubeUrl);
	}
	public void showRank(){
        SocialPlatformManager.Instance.ShowLeaderBoard("all");
	}
	public void showAchievement(){
        SocialPlatformManager.Instance.ShowAchivements();
	}
    public void goBossModeScene()
    {
        if (canChangeScene)
        {
            canChangeScene = false;
            if (sceneAnim != null)
            {
                sceneAnim.fadeOutScene();
            }
            Invoke("startLoadBossModeCoroutine", 1f);
        }
    }
    void startLoadBossModeCoroutine()
    {
        StartCoroutine(loadBossModeAsync());
    }
    IEnumerator loadBossModeAsync()
    {
        AsyncOperation async = Application.LoadLevelAsync("bossMode");
        while (!async.isDone)
        {
            yield return null;
        }
        async.allowSceneActivation = true;
    }
}
