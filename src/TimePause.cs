using UnityEngine;

/// <summary>
/// Stops new blocks and the speed-up for a while (BlockGenerator and PoPongSpeed read isSpelling).
/// Popping another time block while it runs adds its time to the running pause.
/// </summary>
public class TimePause : BlockActiveSkill
{
	public static bool isSpelling;

	/// <summary>
	/// Pause length at level 0, and what each owned time furniture adds.
	/// </summary>
	public float basePauseTime;
	public float pauseTimePerLevel;

	public TimePauseEffect timePauseEffect;

	private float pauseTime;
	private int level;

	protected override void Awake()
	{
		base.Awake();
		// Static, so a pause left running by the last scene must not carry over.
		isSpelling = false;
	}

	/// <summary>
	/// One level for each owned piece that the shop describes as "Time skill level up".
	/// </summary>
	protected override void onSetSpec()
	{
		level = 0;
		if (isOwnFuniture(FunitureId.CAT_BOX))
			++level;
		if (isOwnFuniture(FunitureId.MOVIE_PROJECTOR_1))
			++level;
		if (isOwnFuniture(FunitureId.CHERRYBARB_AQUARIUM))
			++level;
		if (isOwnFuniture(FunitureId.RETRO_GAME_CONSOLE))
			++level;
		if (isOwnFuniture(FunitureId.MODERN_LAMP))
			++level;
		pauseTime = basePauseTime + level * pauseTimePerLevel;
	}

	private bool isOwnFuniture(FunitureId id)
	{
		return Singleton<FunitureInfos>.Instance.funitureOwnStatus[(int)id];
	}

	public override bool isUnlocked()
	{
		return 0 < level;
	}

	public override void spell(Block block)
	{
		if (isSpelling) {
			timePauseEffect.addTime(block.thisTrans.position, pauseTime);
			return;
		}
		isSpelling = true;
		timePauseEffect.play(block.thisTrans.position, pauseTime);
	}

	/// <summary>
	/// Wired to TimePauseEffect.onEffectEnd: the count bar has run out.
	/// </summary>
	public override void stop()
	{
		isSpelling = false;
		timePauseEffect.stop();
	}

	public int getSkillLevel()
	{
		return level;
	}
}
