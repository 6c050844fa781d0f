/*
 * Drives level progress for the pop stage. It works out the per-block pop score for the current
 * level from the stage factor. When a level is cleared it either moves to the next level or, if no
 * blocks exist for the next level, runs the all-clear sequence as a chain of timed Invoke calls.
 * Awake must run before Start, because Start reads stageFactor and skillSlot. The onLevelChange
 * and onStartStage delegates are invoked directly, so at least one subscriber must be attached
 * before the first level change or stage start.
 */
using UnityEngine;

public class PoPongGameManager : MonoBehaviour 
{
	public delegate void OnLevelChange(int level);
	public OnLevelChange onLevelChange;

	public delegate void OnStartStage();
	public OnStartStage onStartStage;

	private int currentLevel;
	public int CurrentLevel { get { return currentLevel; } }

	/// <summary>
	/// Static, so it is shared by every instance; Awake sets it to true for each new scene.
	/// </summary>
	public static bool isGameIdle = false;
	public long currentLevelPopScore;

	public UILabel brandBonusLable;

	public PopongAssist popongAssist;
	public SkillPotion skillUpAssist;

	public StringTyper resultStringTyper;
	public ClearBonus clearBonus;
	public GameObject fanfareGo;
	public PoPongPlayer popongPlayer;
	public PopongBgmPlayer bgmPlayer;
	public PoPongSpeed popongSpeed;

	private SkillSlot skillSlot;

	private int scoreAddition;
	private long basePopScore;

	private int selectedStageBrand;
	private int numOfBrand = TanUtil.GetEnumEntries<Brand>() - 2;

	private BlockGenerator blockGenerator;
	private bool isClearAllStageFlag;

	private StageFactor stageFactor;

	/// <summary>
	/// Set once the first failure has granted the extra chance; the shown code never clears it, so
	/// a second failure ends the game.
	/// </summary>
	private bool gaveOneMoreChange;
	private PopongOneMoreChance popongOneMoreChance;
	private void Awake()
	{
		stageFactor = GameObject.Find("@LevelDesign").GetComponent<PopongLevelDesign>().getThisStageFactor();
		skillSlot = GameObject.Find("SkillSlot").GetComponent<SkillSlot>();
		isGameIdle = true;
		selectedStageBrand = PrefManager.instance.getIntValue("selectedStageBrand");

		blockGenerator = GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>();
		popongOneMoreChance = GameObject.Find("OneMoreChance").GetComponent<PopongOneMoreChance>();
	}

	private void Start()
	{
		bindBasePopScoreByStageBrand();
		updateCurrentLevelPopScore();
		bgmPlayer.play();
	}

	private void bindBasePopScoreByStageBrand()
	{
		basePopScore = stageFactor.startPopScore;
	}

	private void updateCurrentLevelPopScore()
	{
		// The value is rebuilt from the base, so additions from addScoreAddition on the previous
		// level are dropped; e.g. startPopScore 10, increasementPerNext 5, level 3 gives 10 + 3*5
		// = 25.
		currentLevelPopScore = basePopScore + (currentLevel * stageFactor.increasementPerNext);
		skillSlot.spellPassive();
		setBrandBonusUI();
	}

	public void goNextLevel()
	{
		// The game counts as fully cleared when the generator has no blocks for the next level
		// index.
		if (isClearAllStage()) {
			onClearAllStage();
			return;
		}
		onGoNextStage();
		bgmPlayer.pause();
	}

	private bool isClearAllStage()
	{
		if (blockGenerator.isBlockExist(currentLevel + 1))
			return false;
		return true;
	}

	private void onClearAllStage()
	{
		isGameIdle = false;
		isClearAllStageFlag = true;
		// Timed chain: blocks are removed after 0.5s, the result window opens 1.2s later, and the
		// clear bonus is paid 2.1s after that; the fanfare starts when the result text finishes
		// typing.
		Invoke("removeAllBlocks", 0.5f);
		resultStringTyper.onTypeEnd.AddListener(makeFanfareEffect);
	}

	private void removeAllBlocks()
	{
		blockGenerator.removeAll();
		Invoke("showAllClearResultWindow", 1.2f);
	}

	public void makeFanfareEffect()
	{
		fanfareGo.SetActive(true);
	}

	private void onGoNextStage()
	{
		popongPlayer.resetWrongInputNum();
		popongAssist.tryToGenerate();
		skillUpAssist.restoreToOriginProb();
		isGameIdle = false;
		// Zeroed before updateCurrentLevelPopScore so that the bonus label for the new level shows
		// +0.
		scoreAddition = 0;
		Singleton<GameManager>.Instance.pauseGame(1);
		currentLevel++;
		// Listeners get the already-incremented level.
		onLevelChange(currentLevel);
		updateCurrentLevelPopScore();
		Invoke("showInterstitial", 1.5f);
	}

	private void showAllClearResultWindow()
	{
		resultStringTyper.Delay = 0.06f;
		resultStringTyper.displayString = "All Clear!!!";
		Singleton<GameManager>.Instance.endGame();
		Invoke("rewardClearBonus", 2.1f);
		SoundManager.instance.playEffect("clearStage", false, false);
	}

	private void rewardClearBonus()
	{
		clearBonus.reward();
	}

	private void showInterstitial()
	{
		if(Percent.CrossPromotion.isInterstitialShowable()) {
			C_AD.instance.ShowInterstitialAd();
		}
	}

	private void setBrandBonusUI()
	{
		brandBonusLable.text = Singleton<FunitureInfos>.Instance.getBrandName((Brand)selectedStageBrand) + " bonus score +" + scoreAddition;
	}

	public void startStage()
	{
		Singleton<GameManager>.Instance.restartGame();
		onStartStage();
		isGameIdle = true;
		GAManager.Instance.analytics.LogScreen("popong stage " + currentLevel);
		bgmPlayer.resume();
	}

	public long getBlockPopScoreOnThisLevel()
	{
		return currentLevelPopScore;
	}

	public void addScoreAddition(int addition)
	{
		currentLevelPopScore += addition;
		scoreAddition += addition;
	}

	public bool getIsClearAllStage()
	{
		return isClearAllStageFlag;
	}

	public void onFailPopong()
	{
		if (!gaveOneMoreChange) {
			Singleton<GameManager>.Instance.giveOneMoreChance();
			gaveOneMoreChange = true;
		} else {
			Singleton<GameManager>.Instance.endGame();
		}
	}

	public void onOneMoreChange()
	{
		isGameIdle = true;
		Singleton<GameManager>.Instance.restartGame();
		blockGenerator.removeAll();
		popongPlayer.resetWrongInputNum();
		// The retry refills the emptied board with 50 fresh blocks, then recomputes the speed
		// period.
		for(int i = 0; i < 50; i++) {
			blockGenerator.generate(true);
		}
		popongSpeed.calculatePeriod();
	}
}
