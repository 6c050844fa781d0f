/*
 * Handles board taps while the game is idle and the touch is not on UI. The touch snaps to the
 * nearest cell, and a ray cast from that cell in each of the four directions finds the first block
 * on each side. Every block whose type shows up at least twice among those hits is removed, drawn
 * to, handed to BlockRemover with its side, and scored. When the board then meets its clear
 * condition, the level advances. A tap with no pair counts as wrong input: it plays an effect,
 * speeds the game up and adds blocks.
 */
using UnityEngine;
using EZObjectPools;

public class PoPongPlayer : MonoBehaviour
{
	public static readonly int TOP_BLOCK = 1;
	public static readonly int BOTTOM_BLOCK = 2;
	public static readonly int RIGHT_BLOCK = 3;
	public static readonly int LEFT_BLOCK = 4;

	/// <summary>
	/// Current count of blocks added per wrong tap; it is static, so it is shared across instances
	/// and Awake sets it back for each new board.
	/// </summary>
	public static int DEFAULT_WRONG_INPUT_GENERATE_BLOCK_NUM = 2;
	public static int WRONG_INPUT_GENERATE_BLOCK_NUM = 2;
	/// <summary>
	/// Every 4 wrong inputs add 4 more blocks per wrong tap, capped at 40.
	/// </summary>
	public static readonly int WRONG_INPUT_GENERATE_BLOCK_PER = 4;
	public static readonly int WRONG_INPUT_GENERATE_BLOCK_NUM_DELTA = 4;
	public static readonly int MAX_WRONG_INPUT_GENERATE_BLOCK_NUM = 40;

	public EZObjectPool scoreAnimPool;

	private Camera mainCamera;
	private int blockLayer;

	private PoPongLine popongLine;
	private BlockGenerator blockGenerator;
	private PoPongGameManager poPongGameManager;
	private TouchUIChecker touchUIChecker;
	private BlockRemover blockRemover;
	private PoPongSpeed poPongSpeed;
	private TouchEffector touchEffector;

	private WaitForSeconds waitNext = new WaitForSeconds(0.5f);

	private int wrongInputNum;

	private void Awake()
	{
		mainCamera = Camera.main;
		// Bit mask for the "Block" layer, so the rays only hit blocks.
		blockLayer = 1 << LayerMask.NameToLayer("Block");

		popongLine = GameObject.Find("PoPongLine").GetComponent<PoPongLine>();
		blockGenerator = GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>();
		touchEffector = GameObject.Find("TouchEffector").GetComponent<TouchEffector>();
		poPongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
		touchUIChecker = GameObject.Find("TouchHooker").GetComponent<TouchUIChecker>();
		blockRemover = GameObject.Find("BlockRemover").GetComponent<BlockRemover>();
		poPongSpeed = GameObject.Find("PoPongSpeed").GetComponent<PoPongSpeed>();
		resetWrongInputNum();
	}

	protected virtual void OnEnable()
	{
		Lean.Touch.LeanTouch.OnFingerDown += OnFingerDown;
	}

	protected virtual void OnDisable()
	{
		Lean.Touch.LeanTouch.OnFingerDown -= OnFingerDown;
	}

	public void OnFingerDown(Lean.Touch.LeanFinger finger)
	{
		if (!Singleton<GameManager>.Instance.isGameStateIdle())
			return;

		Vector3 touchedPos = finger.GetWorldPosition(0.0f, mainCamera);
		if (touchUIChecker.isTouched(finger.ScreenPosition))
			return;
		Vector2 touchedCellPos = blockGenerator.getNeareastCellPos(touchedPos);
		// A returned Vector2.zero is treated as "no cell found".
		if (touchedCellPos == Vector2.zero)
			return;
		Block[] hitBlocks = getHitBlocks(touchedCellPos);
		if (!isTouchValidCell(hitBlocks))
			return;

		// Counts hits per typeId, so each typeId must lie in 0..BLOCK_VARIATION_NUM-1.
		int[] blockMatchCount = new int[BlockGenerator.BLOCK_VARIATION_NUM];
		for(int i = 0; i < hitBlocks.Length; i++) {
			if(hitBlocks[i] != null)
				blockMatchCount[hitBlocks[i].typeId]++;
		}

		bool isBlockMatched = false;

		long blockMatch = 0;
		// Sized to exactly the blocks that will pop; e.g. hit types {2,2,2,5} give a count of 3
		// for type 2, so the array has 3 slots and the single type-5 block stays.
		PopableBlock[] popableBlocks = new PopableBlock[getNumberOfPopable(blockMatchCount)];
		int blockMatchIndex = 0;
		for (int i = 0; i < blockMatchCount.Length; i++) {
			if (isMatchedBlockExist(blockMatchCount[i])) {
				blockMatch += blockMatchCount[i];
				isBlockMatched = true;
				for (int j = 0; j < hitBlocks.Length; j++) {
					if (hitBlocks[j] != null && hitBlocks[j].typeId.Equals(i)) {
						// j follows the ray order in getHitBlocks (0 left, 1 right, 2 up, 3 down),
						// and hitDir records that side for BlockRemover.
						switch (j) {
						case 0: // left
							popongLine.drawLeftLine(touchedCellPos, hitBlocks[j].getPosition());
							blockGenerator.remove(hitBlocks[j]);
							popableBlocks[blockMatchIndex].block = hitBlocks[j];
							popableBlocks[blockMatchIndex].hitDir = LEFT_BLOCK;
							blockMatchIndex++;
							break;
						case 1: // right
							popongLine.drawRightLine(touchedCellPos, hitBlocks[j].getPosition());
							blockGenerator.remove(hitBlocks[j]);
							popableBlocks[blockMatchIndex].block = hitBlocks[j];
							popableBlocks[blockMatchIndex].hitDir = RIGHT_BLOCK;
							blockMatchIndex++;
							break;
						case 2: // up
							popongLine.drawUpLine(touchedCellPos, hitBlocks[j].getPosition());
							blockGenerator.remove(hitBlocks[j]);
							popableBlocks[blockMatchIndex].block = hitBlocks[j];
							popableBlocks[blockMatchIndex].hitDir = TOP_BLOCK;
							blockMatchIndex++;
							break;
						case 3: // down
							popongLine.drawDownLine(touchedCellPos, hitBlocks[j].getPosition());
							blockGenerator.remove(hitBlocks[j]);
							popableBlocks[blockMatchIndex].block = hitBlocks[j];
							popableBlocks[blockMatchIndex].hitDir = BOTTOM_BLOCK;
							blockMatchIndex++;
							break;
						}
					}
				}
			}
		}
		if (isBlockMatched) {
			blockRemover.onPop(popableBlocks, touchedCellPos, blockMatch);
			touchEffector.makeStarEffect(touchedCellPos);
			SoundManager.instance.playEffect("pop", false, false);
			makeScoreEffect(blockMatch);
			if (blockGenerator.isOnClearCondition()) {
				poPongGameManager.goNextLevel();
				// Clearing a level sets the extra-block count back to its default.
				WRONG_INPUT_GENERATE_BLOCK_NUM = DEFAULT_WRONG_INPUT_GENERATE_BLOCK_NUM;
			}
		} else {
			onInputWrong(touchedCellPos);
		}
	}

	private void makeScoreEffect(long match)
	{
		// E.g. a level pop score of 25 with 3 matched blocks shows 75.
		long multipliedScore = poPongGameManager.getBlockPopScoreOnThisLevel() * match;
		GameObject animInstance;
		scoreAnimPool.TryGetNextObject(Vector3.one, Quaternion.identity, out animInstance);
		animInstance.GetComponent<ScoreLabel>().popScore(multipliedScore);
	}

	private bool isMatchedBlockExist(int blockMatchCount)
	{
		if (blockMatchCount >= 2)
			return true;
		return false;
	}

	private Block[] getHitBlocks(Vector2 touchedCellPos)
	{
		// Casts 100 units per direction and keeps only the first block hit; IHittable maps the
		// collider to its Block.
		RaycastHit2D ray = Physics2D.Raycast(touchedCellPos, Vector3.left, 100.0f, blockLayer);
		Block[] hitBlocks = new Block[4];
		if (ray.collider != null)
			hitBlocks[0] = ray.collider.GetComponent<IHittable>().getHittedBlock();
		ray = Physics2D.Raycast(touchedCellPos, Vector3.right, 100.0f, blockLayer);
		if (ray.collider != null)
			hitBlocks[1] = ray.collider.GetComponent<IHittable>().getHittedBlock();
		ray = Physics2D.Raycast(touchedCellPos, Vector3.up, 100.0f, blockLayer);
		if (ray.collider != null)
			hitBlocks[2] = ray.collider.GetComponent<IHittable>().getHittedBlock();
		ray = Physics2D.Raycast(touchedCellPos, Vector3.down, 100.0f, blockLayer);
		if (ray.collider != null)
			hitBlocks[3] = ray.collider.GetComponent<IHittable>().getHittedBlock();
		return hitBlocks;
	}

	private bool isTouchValidCell(Block[] hitBlocks)
	{
		// Rejects the tap if any two directions return blocks with the same cellPos, so one block
		// is never counted twice.
		for (int i = 0; i < hitBlocks.Length; i++) {
			if (hitBlocks[i] != null) {
				int cellPos = hitBlocks[i].cellPos;
				for (int j = i + 1; j < hitBlocks.Length; j++) {
					if (hitBlocks[j] != null && cellPos.Equals(hitBlocks[j].cellPos))
						return false;
				}
			}
		}
		return true;
	}

	private void onInputWrong(Vector2 touchedCellPos)
	{
		touchEffector.makeWrongInputEffect(touchedCellPos);
		poPongSpeed.speedUpByWrongInput();
		blockGenerator.generateWrongInputBlock();
		SoundManager.instance.playEffect("wrongTouch", false, false);
	}

	private int getNumberOfPopable(int[] blockMatchCount)
	{
		int numberOfPopable = 0;
		for (int i = 0; i < blockMatchCount.Length; i++) {
			// Uses the same threshold of 2 as isMatchedBlockExist, so the count matches the slots
			// filled in OnFingerDown.
			if (blockMatchCount[i] >= 2)
				numberOfPopable += blockMatchCount[i];
		}
		return numberOfPopable;
	}

	public void increaseWrongInputNum()
	{
		wrongInputNum++;
		// E.g. 9 wrong inputs: 9/4 = 2, so 2 + 4*2 = 10 blocks; at 40 wrong inputs 2 + 4*10 = 42
		// is cut to 40.
		int wrongInputNumPortion = wrongInputNum / WRONG_INPUT_GENERATE_BLOCK_PER;
		WRONG_INPUT_GENERATE_BLOCK_NUM = DEFAULT_WRONG_INPUT_GENERATE_BLOCK_NUM + WRONG_INPUT_GENERATE_BLOCK_NUM_DELTA * wrongInputNumPortion;
		if(MAX_WRONG_INPUT_GENERATE_BLOCK_NUM < WRONG_INPUT_GENERATE_BLOCK_NUM)
			WRONG_INPUT_GENERATE_BLOCK_NUM = MAX_WRONG_INPUT_GENERATE_BLOCK_NUM;
	}

	public void resetWrongInputNum()
	{
		wrongInputNum = 0;
		WRONG_INPUT_GENERATE_BLOCK_NUM = DEFAULT_WRONG_INPUT_GENERATE_BLOCK_NUM;
	}
}
