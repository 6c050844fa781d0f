/*
 * Runs the sequence between stages. On each level change it shows the new level's block sprites,
 * then uses Invoke timers to clear the board at 0.5 s, spawn 50 stage-start blocks at 1.3 s, show
 * the pop-up at 2.0 s and enable the start button at 3.0 s. onStartStage hides the button and
 * plays the hide animation, and the pop-up closes 0.65 s later. Invoke finds its targets by method
 * name.
 */
using UnityEngine;

public class NextStage : MonoBehaviour {
    public UI2DSprite[] sprites;

    public DialogManager nextPopUp;
    public GameObject startStageButton;

    public NextPopUpAnim anim;

    readonly string PREFIX_THUMB = "ui_block_thumb_";
    // Use this for initialization
    void Awake () {
        PoPongGameManager popongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
        popongGameManager.onLevelChange += onLevelChange;
        popongGameManager.onStartStage += onStartStage;
        blockGenerator = GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>();
    }

    private BlockGenerator blockGenerator;
    public void onLevelChange(int level) {
        for(int i = 0; i < sprites.Length; ++i) {
            // Thumbnail i shows block kind i, so sprites may not have more entries than a level's
            // sprite array.
            sprites[i].sprite2D = blockGenerator.getBlockSprite(level, i);
        }
        Invoke("removeAllBlock", 0.5f);
    }

    public void removeAllBlock() {
        blockGenerator.removeAll();
        Invoke("generateNextBlock", 0.8f);
        
        Invoke("showPopUp", 1.5f);
    }

    public void generateNextBlock() {
        for (int i = 0; i < 50; ++i) {
            // stageStart bypasses the idle check; any call made when no cell is free reports
            // failure through generate instead of spawning.
            blockGenerator.generate(true);
        }
    }

    private void showPopUp() {
        nextPopUp.show();
        anim.playShowAnim();
        Invoke("onEndShowNextStageAnim", 1.0f);

        SoundManager.instance.playEffect("next");
    }

    public void onEndShowNextStageAnim() {
        startStageButton.SetActive(true);
    }

    public void onStartStage() {
        startStageButton.SetActive(false);
        anim.playHideAnim();
        Invoke("onEndHideNextStageAnim", 0.65f);
    }

    public void onEndHideNextStageAnim() {
        nextPopUp.hide();
    }
}
