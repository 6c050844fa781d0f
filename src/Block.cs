using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled block on the board. BlockGenerator places it (reset) and takes it off the board (remove);
/// the block itself animates, carries its skill, and goes back to the pool when its pop animation
/// ends.
/// </summary>
public class Block : MonoBehaviour, IHittable
{
	/// <summary>
	/// Kind of this prefab, 0..BLOCK_VARIATION_NUM-1: same typeId means same colour.
	/// </summary>
	public int typeId;
	public int cellPos;
	public Transform thisTrans;

	/// <summary>
	/// One child per active skill, named after the skill's class, shown while the block carries it.
	/// </summary>
	public GameObject[] skillMarks;

	public float spawnTime = 0.2f;
	public float popTime = 0.3f;
	public float popDistance = 0.5f;

	private SpriteRenderer spriteRenderer;
	private Collider2D hitCollider;
	private SkillSlot skillSlot;
	private PoolContainer poolContainer;
	private BlockRemover blockRemover;

	private System.Type skillType;
	private bool isPop;

	public System.Type SkillType {
		set {
			skillType = value;
			for (int i = 0; i < skillMarks.Length; i++)
				skillMarks[i].SetActive(value != null && skillMarks[i].name.Equals(value.Name));
		}
	}

	private void Awake()
	{
		thisTrans = transform;
		spriteRenderer = GetComponent<SpriteRenderer>();
		hitCollider = GetComponent<Collider2D>();
		skillSlot = GameObject.Find("SkillSlot").GetComponent<SkillSlot>();
		poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
		blockRemover = GameObject.Find("BlockRemover").GetComponent<BlockRemover>();
	}

	/// <summary>
	/// Called when the block is put on a cell; the skill is set just before this and kept.
	/// </summary>
	public void reset(int cellIndex, Sprite sprite)
	{
		cellPos = cellIndex;
		spriteRenderer.sprite = sprite;
		isPop = false;
		hitCollider.enabled = true;
	}

	public Block getHittedBlock()
	{
		return this;
	}

	public Vector3 getPosition()
	{
		return thisTrans.position;
	}

	public bool isAlreadyPop()
	{
		return isPop;
	}

	/// <summary>
	/// Stage start: blocks grow in one after another, from the bottom-left corner outward.
	/// </summary>
	public void playStageSpwanAnim(int row, int col)
	{
		StartCoroutine(spawnCoroutine((row + col) * 0.03f));
	}

	public void playSpawnAnim()
	{
		StartCoroutine(spawnCoroutine(0.0f));
	}

	private IEnumerator spawnCoroutine(float delay)
	{
		thisTrans.localScale = Vector3.zero;
		if (0.0f < delay)
			yield return new WaitForSeconds(delay);
		float time = 0.0f;
		while (time < spawnTime) {
			time += Time.deltaTime;
			thisTrans.localScale = Vector3.one * Mathf.Min(time / spawnTime, 1.0f);
			yield return null;
		}
		thisTrans.localScale = Vector3.one;
	}

	/// <summary>
	/// Marks a SameColorPop target: the block swells until it pops.
	/// </summary>
	public void focusOn()
	{
		thisTrans.localScale = Vector3.one * 1.2f;
	}

	/// <summary>
	/// Lets the skill this block carries act; the skill is used up, so a chain reaction reaching the
	/// block again does nothing.
	/// </summary>
	public void spell()
	{
		if (skillType == null)
			return;
		BlockSkill skill = skillSlot.getSkill(skillType);
		skillType = null;
		skill.spell(this);
	}

	public void explode()
	{
		poolContainer.getObject("Effect_Explosion", thisTrans.position);
	}

	/// <summary>
	/// The block is already off BlockGenerator's board; it stops being hit at once, flies off in dir
	/// (a PoPongPlayer hit side) and goes back to the pool. A block popped by a skill earns its own
	/// score, as the skill's score label shows.
	/// </summary>
	public void onRemoveFromCell(int dir, bool bySkill = false)
	{
		isPop = true;
		hitCollider.enabled = false;
		if (bySkill)
			blockRemover.earnScore(1);
		StartCoroutine(popCoroutine(directionOf(dir)));
	}

	private Vector3 directionOf(int dir)
	{
		if (dir.Equals(PoPongPlayer.TOP_BLOCK))
			return Vector3.up;
		if (dir.Equals(PoPongPlayer.BOTTOM_BLOCK))
			return Vector3.down;
		if (dir.Equals(PoPongPlayer.RIGHT_BLOCK))
			return Vector3.right;
		return Vector3.left;
	}

	private IEnumerator popCoroutine(Vector3 direction)
	{
		Vector3 start = thisTrans.position;
		float time = 0.0f;
		while (time < popTime) {
			time += Time.deltaTime;
			float rate = Mathf.Min(time / popTime, 1.0f);
			thisTrans.position = start + direction * (popDistance * rate);
			thisTrans.localScale = Vector3.one * (1.0f - rate);
			yield return null;
		}
		gameObject.SetActive(false);
	}
}
