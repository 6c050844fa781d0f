/*
 * Plays the result screen's home button show tween. When all stages are cleared it plays after 1.5
 * seconds, and otherwise at once.
 */
using UnityEngine;

public class ResultHomeButtonShower : MonoBehaviour
{
    PoPongGameManager poPongGameManager;
    TweenReset showAnim;
    void Awake()
    {
        showAnim = GetComponent<TweenReset>();
    }

    void Start()
    {
        poPongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();

        if (poPongGameManager.getIsClearAllStage() == true)
        {
            Invoke("playShowAnim", 1.5f);
        }
        else
        {
            playShowAnim();
        }
    }

    void playShowAnim()
    {
        showAnim.playForward();
    }
}
