using UnityEngine;

/// <summary>
/// A PoPong skill on the SkillSlot. Active skills ride on a block and spell when it pops; passive
/// ones spell once per level with no block.
/// </summary>
public abstract class BlockSkill : MonoBehaviour
{
	/// <summary>
	/// Percent chance that a new block carries this skill; SkillPotion raises it for one stage.
	/// </summary>
	public float triggerProb;

	protected virtual void Awake()
	{
	}

	public abstract bool isUnlocked();

	public abstract void spell(Block block);

	public abstract void stop();
}
