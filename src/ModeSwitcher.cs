/*
 * Keeps the static game mode in step with the "mode" pref. Start reads it: 0 means STAGE, and any
 * other value means INFINITE. switchMode flips the mode and saves 0 or 1. Both paths then invoke
 * onChangeMode.
 */
using UnityEngine;
using UnityEngine.Events;

public class ModeSwitcher : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one mode.
    /// </summary>
    public static GameMode gameMode;

    public UnityEvent onChangeMode;

    private void Start()
    {
        bindMode();
    }

    private void bindMode()
    {
        gameMode = PrefManager.instance.getIntValue("mode").Equals(0) ? GameMode.STAGE : GameMode.INFINITE; //default is stage 

        onChangeMode.Invoke();
    }

    public void switchMode()
    {
        GameMode target = GameMode.STAGE;
        if (gameMode == GameMode.STAGE)
        {
            target = GameMode.INFINITE;
        }
        else
        {
            target = GameMode.STAGE;
        }

        gameMode = target;

        PrefManager.instance.setIntValue("mode", target.Equals(GameMode.STAGE) ? 0 : 1); //stage == 0, infinite == 1;

        onChangeMode.Invoke();
    }
}
