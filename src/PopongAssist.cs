/*
 * Optionally offers an assist choice. On about 35 percent of tryToGenerate calls it shows the
 * choose UI with its show tweens and reveals a countdown 3 seconds later. When the countdown or
 * the assist ends, the hide tweens play. Otherwise the choose UI is just turned off.
 */
using UnityEngine;

public class PopongAssist : MonoBehaviour {
    public GameObject chooseUIGo;
    public UILabel chooseOneLabel;
    public Transform skillUpTrans;
    public Transform getCoinTrans;
    public GameObject countDownGo;
    public UITweener[] assistShowAnim;
    public UITweener[] assistHideAnim;

    public void tryToGenerate()
    {
        // Hides any countdown left from an earlier call before rolling.
        reset();
        // The float roll lies between 0 and 100, so values under 35 give roughly a 35 percent
        // chance.
        bool didGenerate = Random.Range(0.0f, 100) < 35 ? true : false;
        if (didGenerate)
        {
            show();
            // The string must match the method name "diplayCountDown" exactly as it is spelled.
            Invoke("diplayCountDown", 3.0f);
        }

        else
        {
            chooseUIGo.SetActive(false);
        }
    }
    void reset()
    {
        countDownGo.SetActive(false);
    }
    void show()
    {
        chooseUIGo.SetActive(true);
        for (int i = 0; i < assistShowAnim.Length; i++)
        {
            assistShowAnim[i].ResetToBeginning();
            assistShowAnim[i].PlayForward();
        }
    }
    void diplayCountDown()
    {
        countDownGo.SetActive(true);
    }
    public void onCountDownEnd()
    {
        hide();
    }
    /// <summary>
    /// Only plays the hide tweens. chooseUIGo stays active until deactivateChooseUI is called.
    /// </summary>
    void hide()
    {
        for (int i = 0; i < assistHideAnim.Length; i++)
        {
            assistHideAnim[i].ResetToBeginning();
            assistHideAnim[i].PlayForward();
        }
    }
    public void deactivateChooseUI()
    {
        chooseUIGo.SetActive(false);
    }
    public void onAssistEnd()
    {
        hide();
    }
}
