/*
 * Keeps an 11-by-8 grid of blocks. It spawns pooled blocks of random kinds into random free cells,
 * tracks which block sits in each cell and maps cells to world positions. It also answers queries
 * from skills and input about neighbours, nearest cells and whether any move is left. The static
 * emptyCellList and the blockOnCell array together hold the grid state: generate takes a cell out
 * of the list and stores the block in the array, and remove reverses both, so a change to one must
 * be mirrored in the other. Awake creates this state and Start fills the free list and the cell
 * positions, so queries need both to have run. A coroutine started by startGenerateBlock adds two
 * blocks after each genPeriod seconds of idle time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BlockGenerator : MonoBehaviour {
    /// <summary>
    /// Number of block kinds. generate picks a kind from 0 to 7, and that kind indexes both
    /// blockName and each level's sprites array, so both need at least this many entries.
    /// </summary>
    public static readonly int BLOCK_VARIATION_NUM = 8;
    public static readonly int ROW = 11;
    public static readonly int COL = 8;
    /// <summary>
    /// Spacing in world units between cell centres. ExplosionEffector also uses it to size its
    /// effect lines.
    /// </summary>
    public static readonly float ROW_DISTANCE = 1.47f;
    public static readonly float COL_DISTANCE = 1.47f;

    /// <summary>
    /// Seconds of idle time between automatic spawns in genRepeatlyCoroutine; read and written
    /// through GenPeriod.
    /// </summary>
    private float genPeriod = 5;

    /// <summary>
    /// Indices (row * COL + col) of cells that hold no block, in no particular order. It is static,
    /// so it is shared across instances and recreated in every Awake.
    /// </summary>
    public static List<int> emptyCellList;

    public StageBlock[] stageBlockSprites;

    public string[] blockName;

    private WaitForSeconds waitNext = new WaitForSeconds(0.5f);

    public SkillSlot skillSlot;
    private PoolContainer poolContainer;
    /// <summary>
    /// World position of every cell by index, filled once in Start and scanned by
    /// indexOfNearestCell.
    /// </summary>
    private Vector2[] cellPostions;

    private Coroutine genRepeatly;

    /// <summary>
    /// The block in each [row, col], or null. Row 0 is the bottom row in world space.
    /// </summary>
    private Block[,] blockOnCell;

    public PoPongPlayer popongPlayer;

    /// <summary>
    /// Offset added to every cell position, so the grid is centred on this point rather than on the
    /// origin.
    /// </summary>
    private readonly Vector2 CENTER = new Vector2(0.0f, 0.08f);

    /// <summary>
    /// Selects which entry of stageBlockSprites supplies the sprites; read from saved preferences
    /// in Awake.
    /// </summary>
    private int selectedStageBrand;

    public float GenPeriod {
        get {
            return genPeriod;
        }

        set {
            genPeriod = value;
        }
    }

    private void Awake() {
        selectedStageBrand = PrefManager.instance.getIntValue("selectedStageBrand");

        popongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
        // Level changes set currentLevel, which chooses the sprite set, and reset the per-level
        // skill block count.
        popongGameManager.onLevelChange += onLevelChange;

        poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();

        emptyCellList = new List<int>();
        // SKILL_BLOCK_NUM is static, so it is reset here as well as on each level change.
        SKILL_BLOCK_NUM = 0;
        cellPostions = new Vector2[ROW * COL];

        blockOnCell = new Block[ROW, COL];
    }

    private PoPongGameManager popongGameManager;
    private int currentLevel;

    public void onLevelChange(int level) {
        currentLevel = level;
        SKILL_BLOCK_NUM = 0;
    }

    private void Start() {
        // Runs after Awake has created emptyCellList and cellPostions. Until this point the list
        // is empty and every position is zero.
        initEmptyCellList();
        calculateCellPos();
    }

    /// <summary>
    /// Marks all 88 cells as free; called from Start before any block is generated.
    /// </summary>
    private void initEmptyCellList() {
        //that means cell does not have any block

        for (int i = 0; i < ROW*COL; ++i) {
            emptyCellList.Add(i);
        }
    }

    // 셀이 있는 좌표를 구하는 게 아니라 모든 셀의 좌표.
    private void calculateCellPos() {
        for (int i = 0; i < cellPostions.Length; ++i) {
            cellPostions[i] = posOf(i);
        }
    }

    private Vector2 posOf(int index) {
        return posOf(getRow(index), getCol(index));
    }

    /// <summary>
    /// Cell (0,0) is the bottom-left. For 11 rows the start y is 5 * -1.47 = -7.35 (integer
    /// division), kept as is because ROW is odd. For 8 columns the start x is 4 * -1.47 = -5.88,
    /// plus half a step (0.735) because COL is even, giving -5.145. After adding CENTER, cell (0,0)
    /// lands at (-5.145, -7.27) and cell (5,3) at (-0.735, 0.08), so the grid is symmetric about
    /// CENTER.
    /// </summary>
    private Vector2 posOf(int row, int col) {
        // 왼쪽 하단은 제일 밑에서 row/2번 이동후에 - ROW_DISTANCE/2.0f
        float posY = ROW / 2 * -ROW_DISTANCE;
        float posX = COL / 2 * -COL_DISTANCE;

        posY = (ROW % 2).Equals(1) ? posY : posY + ROW_DISTANCE / 2.0f;
        posX = (COL % 2).Equals(1) ? posX : posX + COL_DISTANCE / 2.0f;

        return new Vector2(posX + col * COL_DISTANCE + CENTER.x, posY + row * ROW_DISTANCE + CENTER.y);
    }

    /// <summary>
    /// Cell indices are row-major: index 19 is row 2, column 3 (19 / 8 and 19 % 8).
    /// </summary>
    private int getRow(int cellIndex) {
        return cellIndex / COL;
    }

    private int getCol(int cellIndex) {
        return cellIndex % COL;
    }

    /// <summary>
    /// Spawns numOfBlock blocks with stageStart set, which skips the idle-state check and plays the
    /// stage spawn animation. It first stops the coroutine held in genRepeatly, if any.
    /// </summary>
    public void coldGenerate(int numOfBlock) {
        if (genRepeatly != null) {
            StopCoroutine(genRepeatly);
        }

        for (int i = 0; i < numOfBlock; ++i) {
            generate(true);
        }
    }

    /// <summary>
    /// Spawns one block. Outside a stage start it does nothing unless the GameManager is idle. When
    /// no cell is free it reports failure through onFailPopong instead of spawning.
    /// </summary>
    public void generate(bool stageStart = false) {
        if (stageStart.Equals(false) && !Singleton<GameManager>.Instance.isGameStateIdle()) {
            return;
        }

        if (emptyCellList.Count.Equals(0)) {
            popongGameManager.onFailPopong();
            return;
        }
        
        int minRange = 0;
        int maxRange = BLOCK_VARIATION_NUM;
        // Random.Range with int arguments excludes the maximum, so the kind is 0 to 7.
        int randomIndOfblockKind = UnityEngine.Random.Range(minRange, maxRange);

        GameObject blockObj = poolContainer.getObject(blockName[randomIndOfblockKind]);
        Block blockScr = blockObj.GetComponent<Block>();

        // The skill type is set before placement; null gives a plain block.
        blockScr.SkillType = getSkillType();

        // Picks a random slot of emptyCellList. The slot index, not the cell index, is passed on
        // so that getRandomEmptyCellPos can remove that exact entry.
        int rPosIndex = UnityEngine.Random.Range(0, emptyCellList.Count);
        int cellIndex = emptyCellList[rPosIndex];

        int row = getRow(cellIndex);
        int col = getCol(cellIndex);
        // This call also claims the cell: it resets the block, removes the cell from the free list
        // and records the block in blockOnCell.
        blockObj.transform.position = getRandomEmptyCellPos(blockScr, getBlockSprite(randomIndOfblockKind), row, col, rPosIndex);
        
        if (stageStart) {
            blockScr.playStageSpwanAnim(row, col);
        }
        else {
            blockScr.playSpawnAnim();
        }
    }

    /// <summary>
    /// Asks the skill slot for a skill to attach. The counter is reset in Awake and onLevelChange,
    /// so at most MAX_SKILL_BLOCK_NUM (4) skill blocks are handed out per level; a fifth request in
    /// the same level yields a plain block.
    /// </summary>
    private System.Type getSkillType() {
        System.Type skillType = skillSlot.tryToGetGenerateSkillType();
        if (skillType != null) {
            if (SKILL_BLOCK_NUM < MAX_SKILL_BLOCK_NUM) {
                SKILL_BLOCK_NUM++;
            }
            else {
                skillType = null;
            }
        }
        return skillType;
    }

    public static int SKILL_BLOCK_NUM;
    private readonly int MIN_SKILL_BLOCK_NUM = 1;
    private readonly int MAX_SKILL_BLOCK_NUM = 4;

    /// <summary>
    /// Level sets wrap around: with 3 entries in levelBlocks, level 4 uses entry 1. index is the
    /// block kind chosen in generate.
    /// </summary>
    private Sprite getBlockSprite(int index) {
        int kindCount = stageBlockSprites[selectedStageBrand].levelBlocks.Length;
        return stageBlockSprites[selectedStageBrand].levelBlocks[currentLevel % kindCount].sprites[index];
    }

    /// <summary>
    /// Places the block into the cell stored at the given slot of emptyCellList, updates both grid
    /// structures and returns that cell's world position, computed the same way as in posOf.
    /// </summary>
    private Vector2 getRandomEmptyCellPos(Block block, Sprite sprite, int row, int col, int randomIndexOfEmptyCellList) {
        float posY = ROW / 2 * -ROW_DISTANCE;
        float posX = COL / 2 * -COL_DISTANCE;

        posY = (ROW % 2).Equals(1) ? posY : posY + ROW_DISTANCE / 2.0f;
        posX = (COL % 2).Equals(1) ? posX : posX + COL_DISTANCE / 2.0f;

        // reset must read the slot before RemoveAt shifts the later entries down.
        block.reset(emptyCellList[randomIndexOfEmptyCellList], sprite);
        emptyCellList.RemoveAt(randomIndexOfEmptyCellList);

        // Relies on reset having set block.cellPos to the cell index it was given.
        blockOnCell[getRow(block.cellPos), getCol(block.cellPos)] = block;

        return new Vector2(posX + col * COL_DISTANCE + CENTER.x, posY + row * ROW_DISTANCE + CENTER.y);
    }

    /// <summary>
    /// Snaps a point to the nearest cell centre. Returns Vector2.zero when no cell is within range.
    /// </summary>
    public Vector2 getNeareastCellPos(Vector2 src) {
        int nearestCellIndex = indexOfNearestCell(src);

        if (nearestCellIndex.Equals(-1)) {
            return Vector2.zero;
        }

        return cellPostions[nearestCellIndex];
    }

    /// <summary>
    /// Linear scan of all 88 cell centres; a cell counts only if it is closer than 1.0 unit.
    /// Centres are 1.47 apart, so a point near a corner where four cells meet is about 1.04 from
    /// each of them and gives -1.
    /// </summary>
    public int indexOfNearestCell(Vector2 src) {
        float minDist = float.MaxValue;

        float recogRange = 1.0f;
        float cur = 0.0f;
        int candidateIndex = -1;
        for (int i = 0; i < cellPostions.Length; ++i) {
            cur = Vector2.Distance(src, cellPostions[i]);
            if (cur < minDist && cur < recogRange) {
                minDist = cur;
                candidateIndex = i;
            }
        }

        return candidateIndex;
    }

    /// <summary>
    /// Checkerboard tint: cells whose row + col is even are dark and odd ones are light, so (0,0)
    /// is dark and (0,1) is light. A point with no nearby cell gets the light colour.
    /// </summary>
    public Color colorOfNearestCell(Vector2 src) {
        Color lightColor = TanUtil.getColorBaseFloat(240, 240, 240, 255);
        Color darkColor = TanUtil.getColorBaseFloat(229, 229, 229, 255);

        int nearestIndex = indexOfNearestCell(src);
        if (nearestIndex.Equals(-1)) {
            return lightColor;
        }

        int row = nearestIndex / COL;
        int col = nearestIndex % COL;
        if ((row % 2).Equals(0)) {
            if ((col % 2).Equals(0)) {
                return darkColor;
            }
            else {
                return lightColor;
            }
        }
        else {
            if ((col % 2).Equals(0)) {
                return lightColor;
            }
            else {
                return darkColor;
            }
        }
    }

    /// <summary>
    /// The timer counts only while PoPongGameManager.isGameIdle. While TimePause.isSpelling the
    /// timer keeps running but nothing spawns, so the spawn fires on the first idle frame after the
    /// spell ends. The timer resets only after a spawn, and the loop never exits on its own.
    /// </summary>
    IEnumerator genRepeatlyCoroutine() {
        float passingTime = 0;

        while (true) {
            if (PoPongGameManager.isGameIdle) {
                passingTime += Time.deltaTime;
                if (genPeriod <= passingTime && !TimePause.isSpelling) {
                    generateSequencially();

                    passingTime = 0;
                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// Spawns two blocks per period, the second 0.4 s after the first, and each one still goes
    /// through generate's checks. Invoke finds invokableGenerate by its name, so renaming that
    /// method breaks the second spawn.
    /// </summary>
    private void generateSequencially() {
        generate();
        Invoke("invokableGenerate", 0.4f);
    }

    private void invokableGenerate() {
        generate();
    }

    /// <summary>
    /// The board counts as cleared once at least 60% of the cells are free (53 of 88) and no free
    /// cell is popable, so no move can pop anything.
    /// </summary>
    public bool isOnClearCondition() {
        float emptyCellRatio = emptyCellList.Count / ((float)ROW * COL);
        if (emptyCellRatio < 0.6f) {
            return false;
        }
        else {
            int row, col;
            for (int i = 0; i < emptyCellList.Count; ++i) {
                row = getRow(emptyCellList[i]);
                col = getCol(emptyCellList[i]);
                
                if (isPopable(row, col)) {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// For an empty cell, finds the first block in each of the four directions and returns true as
    /// soon as two of them share a typeId. srcIdType holds the ids seen so far, with -1 marking
    /// unused slots. The up block goes into slot 0, the down block into slot 1 and the left block
    /// into slot 2, while the right block is only compared. Example: up 3, down 5, left 3 returns
    /// true at the left check; up 3, down 5, left 1, right 2 returns false.
    /// </summary>
    public bool isPopable(int row, int col) {
        int numOfSrcIdType = 0;
        int[] srcIdType = new int[4];
        for (int i = 0; i < srcIdType.Length; ++i) {
            srcIdType[i] = -1;
        }

        Block candidate = getFirstMeetBlockOfUpward(row, col);
        if (candidate != null) {
            srcIdType[numOfSrcIdType] = candidate.typeId;
        }

        candidate = getFirstMeetBlockOfDownward(row, col);
        if (candidate != null) {
            for (int i = 0; i < srcIdType.Length; ++i) {
                if (srcIdType[i].Equals(candidate.typeId)) {
                    return true;
                }
            }
            numOfSrcIdType++;
            srcIdType[numOfSrcIdType] = candidate.typeId;
        }

        candidate = getFirstMeetBlockOfLeftSide(row, col);
        if (candidate != null) {
            for (int i = 0; i < srcIdType.Length; ++i) {
                if (srcIdType[i].Equals(candidate.typeId)) {
                    return true;
                }
            }
            numOfSrcIdType++;
            srcIdType[numOfSrcIdType] = candidate.typeId;
        }

        candidate = getFirstMeetBlockOfRightSide(row, col);
        if (candidate != null) {
            for (int i = 0; i < srcIdType.Length; ++i) {
                if (srcIdType[i].Equals(candidate.typeId)) {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Scans the rows above (higher index, higher on screen) in the same column and returns the
    /// nearest block, or null.
    /// </summary>
    private Block getFirstMeetBlockOfUpward(int row, int col) {
        for (int i = row + 1; i < ROW; ++i) {
            if (blockOnCell[i, col] != null) {
                return blockOnCell[i, col];
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan, moving toward row 0.
    /// </summary>
    private Block getFirstMeetBlockOfDownward(int row, int col) {
        for (int i = row - 1; i >= 0; --i) {
            if (blockOnCell[i, col] != null) {
                return blockOnCell[i, col];
            }
        }
        return null;
    }

    /// <summary>
    /// Scans toward column 0 in the same row.
    /// </summary>
    private Block getFirstMeetBlockOfLeftSide(int row, int col) {
        for (int i = col - 1; i >= 0; --i) {
            if (blockOnCell[row, i] != null) {
                return blockOnCell[row, i];
            }
        }
        return null;
    }

    /// <summary>
    /// Scans toward the last column in the same row.
    /// </summary>
    private Block getFirstMeetBlockOfRightSide(int row, int col) {
        for (int i = col + 1; i < COL; ++i) {
            if (blockOnCell[row, i] != null) {
                return blockOnCell[row, i];
            }
        }
        return null;
    }

    /// <summary>
    /// Frees the block's cell in both structures. The index is added without a duplicate check, so
    /// callers such as removeAll and Explosion skip blocks that are already popped.
    /// </summary>
    public void remove(Block block) {
        int row = getRow(block.cellPos);
        int col = getCol(block.cellPos);

        blockOnCell[row, col] = null;
        emptyCellList.Add(block.cellPos);
    }

    /// <summary>
    /// Pops every block still on the board, passing a random 1 to 4 to onRemoveFromCell. Blocks
    /// already popped are left alone so their cells are not freed twice.
    /// </summary>
    public void removeAll() {
        SoundManager.instance.playEffect("pop");

        for (int i = 0; i < ROW; ++i) {
            for (int j = 0; j < COL; ++j) {
                if (blockOnCell[i, j] != null) {
                    Block block = blockOnCell[i, j];
                    if(!block.isAlreadyPop()) {
                        remove(block);
                        block.onRemoveFromCell(UnityEngine.Random.Range(1, 5));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Debug dump of every occupied cell.
    /// </summary>
    public void log() {
        for (int i = 0; i < blockOnCell.GetLength(0); ++i) {
            for (int j = 0; j < blockOnCell.GetLength(1); ++j) {
                if (blockOnCell[i, j] != null) {
                    Debug.Log("cell " + i + " " + j + blockOnCell[i, j]);
                }
            }
        }
    }

    // return : 위아래 두칸 반환, distance : 위아래 떨어진 칸수(1이상)
    public Block[] getVerticalBlocks(int srcIndex, int distanceIndex) {
        // Returns 0 to 2 blocks that lie distanceIndex rows away in the same column, the lower row
        // index first. Off-board rows and empty cells are skipped, and a distanceIndex below 1
        // gives null. The method counts first to size the array, then fills it using the same
        // checks. Example: srcIndex 10 (row 1, col 2) with distance 2 checks row -1, which is
        // skipped, and row 3.
        if(distanceIndex < 1) {
            return null;
        }
        
        int numOfGettable = 0;

        IntVector2 upwardTarget;
        IntVector2 downwardTarget = new IntVector2(getRow(srcIndex), getCol(srcIndex));

        // Both targets start from the source cell. Each bound check needs only one side because
        // distanceIndex is at least 1.
        upwardTarget = downwardTarget;
        upwardTarget.x -= distanceIndex;
        downwardTarget.x += distanceIndex;

        if (0 <= upwardTarget.x && blockOnCell[upwardTarget.x, upwardTarget.y] != null) {
            numOfGettable++;
        }
        if (downwardTarget.x < ROW && blockOnCell[downwardTarget.x, downwardTarget.y] != null) {
            numOfGettable++;
        }

        Block[] arroundBlocks = new Block[numOfGettable];

        int i = 0;
        if (0 <= upwardTarget.x && blockOnCell[upwardTarget.x, upwardTarget.y] != null) {
            arroundBlocks[i] = blockOnCell[upwardTarget.x, upwardTarget.y];
            i++;
        }
        if (downwardTarget.x < ROW && blockOnCell[downwardTarget.x, downwardTarget.y] != null) {
            arroundBlocks[i] = blockOnCell[downwardTarget.x, downwardTarget.y];
        }

        return arroundBlocks;
    }

    /// <summary>
    /// Same as getVerticalBlocks but along the row: returns the blocks at col - distanceIndex and
    /// then col + distanceIndex, skipping empty or off-board cells.
    /// </summary>
    public Block[] getHorizontalBlocks(int srcIndex, int distanceIndex) {
        if (distanceIndex < 1) {
            return null;
        }

        int numOfGettable = 0;

        IntVector2 leftSideTarget;
        IntVector2 rightSideTarget = new IntVector2(getRow(srcIndex), getCol(srcIndex));

        leftSideTarget = rightSideTarget;
        leftSideTarget.y -= distanceIndex;
        rightSideTarget.y += distanceIndex;

        if (0 <= leftSideTarget.y && blockOnCell[leftSideTarget.x, leftSideTarget.y] != null) {
            numOfGettable++;
        }
        if (rightSideTarget.y < COL && blockOnCell[rightSideTarget.x, rightSideTarget.y] != null) {
            numOfGettable++;
        }

        Block[] arroundBlocks = new Block[numOfGettable];

        int i = 0;
        if (0 <= leftSideTarget.y && blockOnCell[leftSideTarget.x, leftSideTarget.y] != null) {
            arroundBlocks[i] = blockOnCell[leftSideTarget.x, leftSideTarget.y];
            i++;
        }
        if (rightSideTarget.y < COL && blockOnCell[rightSideTarget.x, rightSideTarget.y] != null) {
            arroundBlocks[i] = blockOnCell[rightSideTarget.x, rightSideTarget.y];
        }

        return arroundBlocks;
    }

    /// <summary>
    /// Like getVerticalBlocks, but returns every in-bounds target cell, occupied or not, with its
    /// index and world position.
    /// </summary>
    public BlockExistData[] getVerticalPosition(int srcIndex, int distanceIndex) {
        if (distanceIndex < 1) {
            return null;
        }

        int numOfGettable = 0;

        IntVector2 upwardTarget;
        IntVector2 downwardTarget = new IntVector2(getRow(srcIndex), getCol(srcIndex));

        upwardTarget = downwardTarget;
        upwardTarget.x -= distanceIndex;
        downwardTarget.x += distanceIndex;

        if (0 <= upwardTarget.x) {
            numOfGettable++;
        }
        if (downwardTarget.x < ROW) {
            numOfGettable++;
        }

        BlockExistData[] arroundPositions = new BlockExistData[numOfGettable];

        int i = 0;
        if (0 <= upwardTarget.x) {
            arroundPositions[i].cellIndex = indexOf(upwardTarget.x, upwardTarget.y);
            arroundPositions[i].worldPos = posOf(upwardTarget.x, upwardTarget.y);
            i++;
        }
        if (downwardTarget.x < ROW) {
            arroundPositions[i].cellIndex = indexOf(downwardTarget.x, downwardTarget.y);
            arroundPositions[i].worldPos = posOf(downwardTarget.x, downwardTarget.y);
        }

        return arroundPositions;
    }

    /// <summary>
    /// Horizontal counterpart of getVerticalPosition: the cells at col - distanceIndex and col +
    /// distanceIndex, occupied or not.
    /// </summary>
    public BlockExistData[] getHorizontalPosition(int srcIndex, int distanceIndex) {
        if (distanceIndex < 1) {
            return null;
        }

        int numOfGettable = 0;

        IntVector2 leftSideTarget;
        IntVector2 rightSideTarget = new IntVector2(getRow(srcIndex), getCol(srcIndex));

        leftSideTarget = rightSideTarget;
        leftSideTarget.y -= distanceIndex;
        rightSideTarget.y += distanceIndex;

        if (0 <= leftSideTarget.y) {
            numOfGettable++;
        }
        if (rightSideTarget.y < COL) {
            numOfGettable++;
        }

        BlockExistData[] arroundPositions = new BlockExistData[numOfGettable];

        int i = 0;
        if (0 <= leftSideTarget.y) {
            arroundPositions[i].cellIndex = indexOf(leftSideTarget.x, leftSideTarget.y);
            arroundPositions[i].worldPos = posOf(leftSideTarget.x, leftSideTarget.y);
            i++;
        }
        if (rightSideTarget.y < COL) {
            arroundPositions[i].cellIndex = indexOf(rightSideTarget.x, rightSideTarget.y);
            arroundPositions[i].worldPos = posOf(rightSideTarget.x, rightSideTarget.y);
        }

        return arroundPositions;
    }

    /// <summary>
    /// Inverse of getRow and getCol.
    /// </summary>
    private int indexOf(int row, int col) {
        return row * COL + col;
    }

    /// <summary>
    /// Returns the square ring of cells exactly distanceIndex away, which has 8 * distanceIndex
    /// cells. Slots keep a fixed order: the row at -distanceIndex in full, then the left and right
    /// cells of each middle row, then the row at +distanceIndex. Off-board or empty slots stay null
    /// but still take up their slot. For distance 1, slots 0-2 are row - 1, slots 3-4 are the left
    /// and right neighbours, and slots 5-7 are row + 1.
    /// </summary>
    public Block[] getAroundBlock(int srcIndex, int distanceIndex) {
        if(distanceIndex < 1) {
            return null;
        }

        Block[] arroundBlocks = new Block[8 * distanceIndex];

        IntVector2 target = new IntVector2(getRow(srcIndex), getCol(srcIndex));

        int nextX;
        int nextY;

        int numOfGettable = 0;

        for (int i = -distanceIndex; i <= distanceIndex; ++i) {
            if(Mathf.Abs(i).Equals(distanceIndex)) {
                for (int j = -distanceIndex; j <= distanceIndex; ++j) {
                    nextX = target.x + i;
                    nextY = target.y + j;

                    if (0 <= nextX && nextX < ROW && 0 <= nextY && nextY < COL) {
                        arroundBlocks[numOfGettable] = blockOnCell[nextX, nextY];
                    }
                    numOfGettable++;
                }
            }
            else {
                nextX = target.x + i;
                nextY = target.y - distanceIndex;
                if (!i.Equals(0) || !distanceIndex.Equals(0)) {
                    if (0 <= nextX && nextX < ROW && 0 <= nextY && nextY < COL) {
                        arroundBlocks[numOfGettable] = blockOnCell[nextX, nextY];
                    }
                    numOfGettable++;
                }

                nextX = target.x + i;
                nextY = target.y + distanceIndex;
                if (!i.Equals(0) || !distanceIndex.Equals(0)) {
                    if (0 <= nextX && nextX < ROW && 0 <= nextY && nextY < COL) {
                        arroundBlocks[numOfGettable] = blockOnCell[nextX, nextY];
                    }
                    numOfGettable++;
                }
            }
        }

        return arroundBlocks;
    }

    /// <summary>
    /// Adds WRONG_INPUT_GENERATE_BLOCK_NUM blocks, each subject to generate's idle and full-board
    /// checks, and then increments the player's wrong-input count.
    /// </summary>
    public void generateWrongInputBlock() {
        for(int i = 0; i < PoPongPlayer.WRONG_INPUT_GENERATE_BLOCK_NUM; ++i) {
            generate();
        }
        popongPlayer.increaseWrongInputNum();
    }

    /// <summary>
    /// Starts automatic spawning. Each further call starts another timer running alongside the
    /// first.
    /// </summary>
    public void startGenerateBlock() {
        StartCoroutine(genRepeatlyCoroutine());
    }

    /// <summary>
    /// Public form of the sprite lookup for any level, with the same wrap-around.
    /// </summary>
    public Sprite getBlockSprite(int level, int indexOfBlock) {
        int kindCount = stageBlockSprites[selectedStageBrand].levelBlocks.Length;
        return stageBlockSprites[selectedStageBrand].levelBlocks[level % kindCount].sprites[indexOfBlock];
    }

    /// <summary>
    /// True only while level is below the number of level sprite sets, that is, before
    /// getBlockSprite starts wrapping.
    /// </summary>
    public bool isBlockExist(int level) {
        int kindCount = stageBlockSprites[selectedStageBrand].levelBlocks.Length;
        if(kindCount <= level) {
            return false;
        }
        else {
            return true;
        }
    }
}
