/*
 * Drives the block generation period of a PoPong stage by writing BlockGenerator.GenPeriod. Start
 * sets the stage's starting period, starts block generation and starts a repeating coroutine that
 * lowers the period every 8 seconds. Wrong input lowers it too, by its own step. A level change
 * stops that coroutine and recomputes the period from the stage start value and the level, and
 * onStartStage starts the coroutine again. Whenever the whole-second part of the period changes, a
 * label reads "UP", slides in, and slides out 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class PoPongSpeed : MonoBehaviour
{
    public UILabel speedLabel;
    /// <summary>
    /// One WaitForSeconds instance is shared by every iteration and every restart of the coroutine.
    /// </summary>
    WaitForSeconds wait = new WaitForSeconds(8f);

    BlockGenerator blockGenerator;

    TweenPosition uiShowPosAnim;
    TweenPosition uiHidePosAnim;

    int currentLevel;
    Coroutine speedUpRepeatly;

    StageFactor stageFactor;

    void Awake()
    {
        // The stage factor and references are resolved in Awake because Start reads stageFactor
        // and blockGenerator straight away.
        stageFactor = GameObject.Find("@LevelDesign").GetComponent<PopongLevelDesign>().getThisStageFactor();
        PoPongGameManager popongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
        popongGameManager.onStartStage += onStartStage;
        popongGameManager.onLevelChange += onLevelChange;
        blockGenerator = GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>();

        // Relies on component order: the first TweenPosition on this object is the show animation
        // and the second is the hide animation. Fewer than two throws here.
        TweenPosition[] tweenPositions = GetComponents<TweenPosition>();
        uiShowPosAnim = tweenPositions[0];
        uiHidePosAnim = tweenPositions[1];
    }

    void Start()
    {
        blockGenerator.GenPeriod = stageFactor.speedPeriodStart;
        blockGenerator.startGenerateBlock();

        // The handle is kept so onLevelChange can stop this coroutine.
        speedUpRepeatly = StartCoroutine(speedUpRepeatlyCoroutine());
    }

    public void onStartStage()
    {
        speedUpRepeatly = StartCoroutine(speedUpRepeatlyCoroutine());
    }

    public void onLevelChange(int level)
    {
        // Stopping first keeps the counter-driven speed-up off until onStartStage starts it again.
        StopCoroutine(speedUpRepeatly);

        currentLevel = level;
        calculatePeriod();
    }

    /// <summary>
    /// Uses the stage start value, not the current period: start minus one delta per level, never
    /// below the start minimum. Example: start 3.0, delta 0.5, min 2.1 gives 2.5, 2.1, 2.1.
    /// </summary>
    public void calculatePeriod()
    {
        float period = stageFactor.speedPeriodStart - stageFactor.speedPeriodDeltaPerNext * currentLevel;
        if (period < stageFactor.speedPeriodStartMin)
            period = stageFactor.speedPeriodStartMin;
        blockGenerator.GenPeriod = period;
    }

    IEnumerator speedUpRepeatlyCoroutine()
    {
        // The first step comes only after a full 8 seconds, then one step every 8 seconds until
        // the coroutine is stopped.
        yield return wait;
        while (true)
        {
            speedUpByCounter();
            yield return wait;
        }
    }

    private void speedUpByCounter()
    {
        // The step is skipped while TimePause.isSpelling is set, but the coroutine keeps waiting,
        // so the next try comes 8 seconds later.
        if (TimePause.isSpelling)
            return;

        // Compares truncated whole seconds. Example: 3.2 minus 0.3 is 2.9, and 3 against 2 shows
        // "UP". Then 2.9 to 2.6 stays at 2, so nothing is shown.
        int beforeGenPeriod = (int)blockGenerator.GenPeriod;
        speedUp(stageFactor.speedDeltaPeriodByCounter);
        int afterGenPeriod = (int)blockGenerator.GenPeriod;

        if (!beforeGenPeriod.Equals(afterGenPeriod))
            showSpeedUpUI();
    }

    public void speedUpByWrongInput()
    {
        int beforeGenPeriod = (int)blockGenerator.GenPeriod;
        speedUp(stageFactor.speedDeltaPeriodByWrongInput);
        int afterGenPeriod = (int)blockGenerator.GenPeriod;

        if (!beforeGenPeriod.Equals(afterGenPeriod))
            showSpeedUpUI();
    }

    /// <summary>
    /// Clamps to speedPeriodMin, which is separate from the speedPeriodStartMin floor used by
    /// calculatePeriod.
    /// </summary>
    void speedUp(float delta)
    {
        float period = blockGenerator.GenPeriod;
        period -= delta;
        if (period < stageFactor.speedPeriodMin)
            period = stageFactor.speedPeriodMin;
        blockGenerator.GenPeriod = period;
    }

    void showSpeedUpUI()
    {
        // Cancelling the pending hide restarts the 1.5 second window when a new show arrives
        // before the old one ends.
        if (IsInvoking("onEndSpeedUpUIShow"))
            CancelInvoke("onEndSpeedUpUIShow");

        speedLabel.text = "UP";
        uiShowPosAnim.ResetToBeginning();
        uiShowPosAnim.PlayForward();
        Invoke("onEndSpeedUpUIShow", 1.5f);
    }

    void onEndSpeedUpUIShow()
    {
        uiHidePosAnim.ResetToBeginning();
        uiHidePosAnim.PlayForward();
    }

    /// <summary>
    /// Same show-then-hide sequence as showSpeedUpUI, but the label reads "0".
    /// </summary>
    public void showTimePauseSpeedZeroUI()
    {
        if (IsInvoking("onEndSpeedUpUIShow"))
            CancelInvoke("onEndSpeedUpUIShow");

        speedLabel.text = "0";
        uiShowPosAnim.ResetToBeginning();
        uiShowPosAnim.PlayForward();
        Invoke("onEndSpeedUpUIShow", 1.5f);
    }

    public void speedDown()
    {
    }
}
