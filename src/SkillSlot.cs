using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the skills as its children: active ones (BlockActiveSkill) ride on new blocks, the others
/// are passive and spell once per level.
/// </summary>
public class SkillSlot : MonoBehaviour
{
	private BlockSkill[] skills;
	private List<BlockSkill> candidates = new List<BlockSkill>();

	private void Awake()
	{
		skills = GetComponentsInChildren<BlockSkill>();
	}

	/// <summary>
	/// Picks one unlocked active skill at random and rolls its triggerProb (percent). Null means a
	/// plain block.
	/// </summary>
	public System.Type tryToGetGenerateSkillType()
	{
		candidates.Clear();
		for (int i = 0; i < skills.Length; i++) {
			if (skills[i] is BlockActiveSkill && skills[i].isUnlocked())
				candidates.Add(skills[i]);
		}
		if (candidates.Count.Equals(0))
			return null;

		BlockSkill skill = candidates[Random.Range(0, candidates.Count)];
		if (Random.Range(0.0f, 100.0f) < skill.triggerProb)
			return skill.GetType();
		return null;
	}

	public void spellPassive()
	{
		for (int i = 0; i < skills.Length; i++) {
			if (!(skills[i] is BlockActiveSkill) && skills[i].isUnlocked())
				skills[i].spell(null);
		}
	}

	public BlockSkill getSkill(System.Type skillType)
	{
		for (int i = 0; i < skills.Length; i++) {
			if (skills[i].GetType() == skillType)
				return skills[i];
		}
		return null;
	}
}
