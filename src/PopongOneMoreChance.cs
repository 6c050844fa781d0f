/*
 * Offers a continue after a loss. When the GameManager enters ONE_MORE_CHANCE, a dialog appears
 * 1.5 seconds later. Accepting plays a rewarded video whose completion calls onReward to continue
 * through the PoPong manager. Refusing ends the game. Both paths close the dialog.
 */
using UnityEngine;
using UnityEngine.Events;

public class PopongOneMoreChance : OneMoreChance
{
    public GameObject dialog;

    PoPongGameManager popongGameManager;

    void Awake()
    {
        popongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
        GameObject.Find("@GameManager").GetComponent<GameManager>().onGameStateChange += onGameStateChange;
    }

    public void onGameStateChange(GameState gameState)
    {
        switch (gameState)
        {
            case GameState.ONE_MORE_CHANCE:
                // Other game states are ignored, and the dialog is not shown at once.
                Invoke("showDialog", 1.5f);
                break;
        }
    }

    public void showDialog()
    {
        dialog.SetActive(true);
    }

    public void hideDialog()
    {
        dialog.SetActive(false);
    }

    protected override void onAcceptChance()
    {
        // A new UnityEvent per offer keeps listeners from earlier offers from firing again.
        UnityEvent unityEvent = new UnityEvent();
        unityEvent.AddListener(onReward);
        C_AD.instance.ShowRewardedVideo(unityEvent);
    }

    public void onReward()
    {
        popongGameManager.onOneMoreChange();
        hideDialog();
    }

    protected override void onRefuseChance()
    {
        Singleton<GameManager>.Instance.endGame();
        hideDialog();
    }
}
