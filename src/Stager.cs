/*
 * Lets the player step a stage number between minStage and the lower of maxStage and the unlocked
 * challenge stage, saving each step to prefs. Both numbers load from prefs in Awake. Each click
 * either changes the stage or shows a toast, and then updateUI refreshes the label and button
 * states. Subclasses can override every step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stager : MonoBehaviour {
    public UILabel stageLabel;
    public UIButton previousButton;
    public UIButton nextButton;
    protected int currStage;
    protected int challengeStage;
    public int minStage = 1;
    public int maxStage = 100;
    public string currentStagePref = "currStage";
    public string challengeStagePref = "challengeStage";

    /// <summary>
    /// Loaded in Awake so the values exist before Start builds the UI.
    /// </summary>
    protected virtual void Awake() {
        currStage = PrefManager.instance.getIntValue(currentStagePref);
        challengeStage = PrefManager.instance.getIntValue(challengeStagePref);
    }

    protected virtual void Start() {
        updateUI();
    }

    protected virtual void updateUI() {
        stageLabel.text = currStage.ToString();
        setButtonActive();
    }

    public virtual void onNextStageClick() {
        // Max is checked first, so at the top stage the max toast wins even when the challenge
        // limit is also met. Example: with currStage 4 and challengeStage 5, one click moves to 5
        // and the next click only toasts.
        if (!isMaxStage()) {
            if (!isChallengeStage()) {
                currStage++;
                PrefManager.instance.setIntValue(currentStagePref, currStage);
            }
            else {
                ToastMessenger.instance.toast("Challenge Stage", true, " ");
            }
        }
        else {
            ToastMessenger.instance.toast("Max stage. We will be comming soon :)", true, " ");
        }
        updateUI();
    }

    public virtual void onPreviousStageClick() {
        // Stepping down has no challenge check; at or below minStage it only toasts.
        if (!isFirstStage()) {
            currStage--;
            PrefManager.instance.setIntValue(currentStagePref, currStage);            
        }
        else {
            ToastMessenger.instance.toast("First Stage", true, " ");
        }
        updateUI();
    }
    protected virtual bool isMaxStage() {
        if (currStage >= maxStage) {
            return true;
        }
        else {
            return false;
        }
    }
    protected virtual bool isChallengeStage() {
        if (currStage >= challengeStage) {
            return true;
        }
        else {
            return false;
        }
    }
    protected virtual bool isFirstStage() {
        if (currStage <= minStage) {
            return true;
        }
        else {
            return false;
        }
    }

    protected virtual void setButtonActive() {
        // Both buttons are enabled first and then disabled for each limit that applies, so a
        // button comes back as soon as its limit stops applying.
        TanUtil.setUIButtonEnable(previousButton);
        TanUtil.setUIButtonEnable(nextButton);
        if (isMaxStage()) {
            TanUtil.setUIButtonDisable(nextButton);
        }
        if (isChallengeStage()) {
            TanUtil.setUIButtonDisable(nextButton);
        }
        if (isFirstStage()) {
            TanUtil.setUIButtonDisable(previousButton);
        }
    }
}
