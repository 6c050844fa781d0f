/*
 * Active skill that, when cast on a block, picks up to popNumber blocks of the same type,
 * searching outward ring by ring. It marks them, waits, then pops them one by one and shows one
 * combined score effect. popNumber is 1 plus one for each of four owned furniture items, and the
 * skill is unlocked when any one of them is owned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZObjectPools;

public class SameColorPop : BlockActiveSkill
{
	public int popNumber;
	private SameColorPopEffect sameColorPopEffect;
	private WaitForSeconds waitShortly = new WaitForSeconds(0.06f);
	private WaitForSeconds waitSwelling = new WaitForSeconds(0.8f);

	private PoPongGameManager poPongGameManager;
	private int level;
	public EZObjectPool scoreAnimPool;

	protected override void Awake()
	{
		base.Awake();
		sameColorPopEffect = GameObject.Find("UISameColorPopEffect").GetComponent<SameColorPopEffect>();
		poPongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
	}

	protected override void onSetSpec()
	{
		// E.g. owning two of the four items gives popNumber 3 and level 2.
		popNumber = 1;
		if (isOwnFuniture(FunitureId.GAME_CONSOLE_SET))
			popNumber++;
		if (isOwnFuniture(FunitureId.LAPTOP_TABLE))
			popNumber++;
		if (isOwnFuniture(FunitureId.DESIGNER_DESK))
			popNumber++;
		if (isOwnFuniture(FunitureId.WHITE_WINDY_ROOM))
			popNumber++;
		level = popNumber - 1;
	}

	private bool isOwnFuniture(FunitureId id)
	{
		if (Singleton<FunitureInfos>.Instance.funitureOwnStatus[(int)id])
			return true;
		return false;
	}

	public override bool isUnlocked()
	{
		bool isOpened = false;
		isOpened |= isOwnFuniture(FunitureId.GAME_CONSOLE_SET);
		isOpened |= isOwnFuniture(FunitureId.LAPTOP_TABLE);
		isOpened |= isOwnFuniture(FunitureId.DESIGNER_DESK);
		isOpened |= isOwnFuniture(FunitureId.WHITE_WINDY_ROOM);
		return isOpened;
	}

	public override void spell(Block block)
	{
		sameColorPopEffect.makeCircleClick(block.thisTrans.position);
		StartCoroutine(popSequencially(block));
	}

	private IEnumerator popSequencially(Block block)
	{
		List<Block> targetBlockList = new List<Block>();

		yield return waitShortly;
		int countOfPopTarget = 0;
		bool isBreak = false;
		// Scans rings at distance 1 to ROW-1 around the cast block and stops as soon as popNumber
		// targets are collected; blocks already popped or of another type are skipped.
		for (int i = 1; i < BlockGenerator.ROW; i++) {
			Block[] blocks = blockGenerator.getAroundBlock(block.cellPos, i);
			for (int j = 0; j < blocks.Length; j++) {
				if (blocks[j] != null && blocks[j].typeId.Equals(block.typeId) && !blocks[j].isAlreadyPop()) {
					countOfPopTarget++;
					targetBlockList.Add(blocks[j]);
					blocks[j].focusOn();
					GameObject targeting = poolContainer.getObject("Effect_Targeting");
					targeting.transform.position = blocks[j].thisTrans.position;
					if (popNumber <= countOfPopTarget) {
						isBreak = true;
						break;
					}
				}
			}
			if (isBreak)
				break;
		}

		if (0 < targetBlockList.Count)
			SoundManager.instance.playEffect("aiming", false, false);
		
		// Targets stay marked for 0.8s before popping; a block can be popped by other means in
		// that time, hence the recheck below.
		yield return waitSwelling;

		if (0 < targetBlockList.Count)
			SoundManager.instance.playEffect("sameColorPop", false, false);

		for (int i = 0; i < targetBlockList.Count; i++) {
			if (targetBlockList[i] == null)
				continue;
			if (targetBlockList[i].isAlreadyPop())
				continue;
			sameColorPopEffect.play(block.thisTrans.position, targetBlockList[i].thisTrans.position);
			blockGenerator.remove(targetBlockList[i]);
			targetBlockList[i].spell();
			targetBlockList[i].explode();
			// Random.Range with int arguments excludes the upper bound, so the direction is 1 to
			// 4, the range of the PoPongPlayer side constants.
			targetBlockList[i].onRemoveFromCell(UnityEngine.Random.Range(1, 5), true);
			yield return waitShortly;
		}
		// The score counts every chosen target, including any skipped above.
		makeScoreEffect(targetBlockList.Count);
	}

	private void makeScoreEffect(long match)
	{
		if (match == 0)
			return;
		long multipliedScore = poPongGameManager.getBlockPopScoreOnThisLevel() * match;
		GameObject animInstance;
		scoreAnimPool.TryGetNextObject(Vector3.one, Quaternion.identity, out animInstance);
		animInstance.GetComponent<ScoreLabel>().popScore(multipliedScore);
	}

	public override void stop()
	{
	}

	public int getSkillLevel()
	{
		return level;
	}
}
