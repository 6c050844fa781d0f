/*
 * Shows the time-pause skill. play stores the block position, shows the icon and starts the
 * ticking sound. When onTimePauseIconAnimEnd is called, it spawns the queued circle effects, runs
 * a countdown bar that shrinks across the screen width over pauseTime, turns the HUD white after
 * 0.1s and hides the icon after 0.5s. The end of the countdown raises onEffectEnd; stop or
 * changeUIToOrigin put back the gray HUD and release the circles. addTime lengthens a pause that
 * is already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using EZObjectPools;

public class TimePauseEffect : MonoBehaviour
{
	public UISprite countBar;
	public UISprite pauseButton;
	public UILabel scoreLabel;
	public UISprite coinSprite;
	public UILabel coinLabel;
	public EZObjectPool circleEffectPool;
	public EZObjectPool circleClickEffectPool;
	public GameObject timePauseIcon;
	private List<GameObject> circleEffects = new List<GameObject>();

	private List<Vector3> posOfCircleEffectReservation = new List<Vector3>();
	private List<Vector3> posOfCircleClickEffectReservation = new List<Vector3>();

	private float screenWidth;
	private float pauseTime;

	private Coroutine countRoutine;

	public UnityEvent onEffectEnd;

	private readonly Color gray = TanUtil.getColorBaseFloat(62, 62, 62, 255);
	private readonly Color white = TanUtil.getColorBaseFloat(247, 247, 247, 255);

	private bool isIconDisplayed;
	private PoPongSpeed poPongSpeed;

	private void Awake()
	{
		screenWidth = Screen.width;
		poPongSpeed = GameObject.Find("PoPongSpeed").GetComponent<PoPongSpeed>();
	}

	public void play(Vector3 timePauseBlockPos, float pauseTime)
	{
		this.pauseTime = pauseTime;
		posOfCircleEffectReservation.Add(timePauseBlockPos);
		posOfCircleClickEffectReservation.Add(timePauseBlockPos);

		timePauseIcon.SetActive(true);
		isIconDisplayed = true;
		SoundManager.instance.playEffect("ticking", false, false);
	}

	public void onTimePauseIconAnimEnd()
	{
		countBar.gameObject.SetActive(true);
		makeCircle();
		makeCircleClick();
		// Restarting keeps only one countdown running; the coroutine reads pauseTime every frame,
		// so addTime lengthens the live count.
		if (countRoutine != null)
			StopCoroutine(countRoutine);
		countRoutine = StartCoroutine(countCoroutine());
		Invoke("setUIColorToWhite", 0.1f);

		if (IsInvoking("deactivateTimePauseIcon"))
			CancelInvoke("deactivateTimePauseIcon");
		Invoke("deactivateTimePauseIcon", 0.5f);
		poPongSpeed.showTimePauseSpeedZeroUI();
	}

	private void deactivateTimePauseIcon()
	{
		timePauseIcon.SetActive(false);
		isIconDisplayed = false;
	}

	private void makeCircleClick()
	{
		for (int i = 0; i < posOfCircleClickEffectReservation.Count; i++) {
			GameObject circleClickEffect;
			circleClickEffectPool.TryGetNextObject(posOfCircleClickEffectReservation[i], Quaternion.identity, out circleClickEffect);
		}
		posOfCircleClickEffectReservation.Clear();
	}

	private void makeCircle()
	{
		for (int i = 0; i < posOfCircleEffectReservation.Count; i++) {
			GameObject circleEffect;
			circleEffectPool.TryGetNextObject(posOfCircleEffectReservation[i], Quaternion.identity, out circleEffect);
			// Kept so changeUIToOrigin can deactivate them; click effects are not tracked.
			circleEffects.Add(circleEffect);
		}
		posOfCircleEffectReservation.Clear();
	}

	private void setUIColorToWhite()
	{
		coinLabel.color = coinSprite.color = scoreLabel.color = pauseButton.color = white;
	}

	public void addTime(Vector3 timePauseBlockPos, float pauseTime)
	{
		this.pauseTime += pauseTime;
		// While the icon is shown, both effects wait for the icon animation to end; otherwise only
		// a click effect plays, right away.
		if (isIconDisplayed) {
			posOfCircleClickEffectReservation.Add(timePauseBlockPos);
			posOfCircleEffectReservation.Add(timePauseBlockPos);
		} else {
			posOfCircleClickEffectReservation.Add(timePauseBlockPos);
			makeCircleClick();
		}
	}

	private IEnumerator countCoroutine()
	{
		float countTime = 0;

		while (countTime <= pauseTime) {
			countTime += Time.deltaTime;
			// E.g. a 1080px screen with pauseTime 4 gives, after 1s, 1080 - 270 = 810px.
			countBar.width = (int)screenWidth - (int)(screenWidth * (countTime / pauseTime));
			yield return null;
		}
		onEffectEnd.Invoke();
	}

	public void stop()
	{
		if (countRoutine != null)
			StopCoroutine(countRoutine);
		// Cancels a pending whitening so it cannot overwrite the gray restore.
		CancelInvoke("setUIColorToWhite");
		changeUIToOrigin();
	}

	public void changeUIToOrigin()
	{
		countBar.gameObject.SetActive(false);

		for (int i = 0; i < circleEffects.Count; i++) {
			circleEffects[i].SetActive(false);
		}
		circleEffects.Clear();
		coinLabel.color = coinSprite.color = scoreLabel.color = pauseButton.color = gray;
	}
}
