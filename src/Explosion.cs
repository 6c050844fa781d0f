/*
 * Bomb skill. When cast on a block, it pops the blocks within a set number of cells left, right,
 * up and down of it, shows line and circle effects, and shows one combined score label. Its reach
 * grows with how many of the ten listed furniture items the player owns: onSetSpec counts them
 * into level, and levelUpSkill turns that count into extra range. isUnlocked is true when any one
 * of those ten items is owned, and getSkillLevel exposes the count for display.
 */
using UnityEngine;

using EZObjectPools;

public class Explosion : BlockActiveSkill {
    // horizontalRange + 1(end in equal)
    public int horizontalRange;
    /// <summary>
    /// Reach in rows each way from the cast block; set to 2 and then raised in onSetSpec.
    /// </summary>
    public int verticalRange;

    public EZObjectPool scoreAnimPool;

    private PoPongGameManager poPongGameManager;

    private ExplosionEffector explosionEffector;

    private int level;

    protected override void Awake() {
        base.Awake();
        explosionEffector = GameObject.Find("ExplosionEffector").GetComponent<ExplosionEffector>();
        poPongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
    }

    /// <summary>
    /// Base reach is 1 column and 2 rows each way. The local level shadows the field until it is
    /// stored.
    /// </summary>
    protected override void onSetSpec() {
        verticalRange = 2;
        horizontalRange = 1;

        int level = 0;
        if (isOwnFuniture(FunitureId.CAT_BOX))
            ++level;
        if (isOwnFuniture(FunitureId.MOVIE_PROJECTOR_2))
            ++level;
        if (isOwnFuniture(FunitureId.MINI_GAME_MACHINE))
            ++level;
        if (isOwnFuniture(FunitureId.BBQ_GRILL))
            ++level;
        if (isOwnFuniture(FunitureId.X_MAS_TREE))
            ++level;
        if (isOwnFuniture(FunitureId.BROWN_DESK))
            ++level;
        if (isOwnFuniture(FunitureId.SWIMMING_POOL))
            ++level;
        if (isOwnFuniture(FunitureId.RETRO_LAMP_TABLE))
            ++level;
        if (isOwnFuniture(FunitureId.STAY_HUNGRY_STAY_FOOLISH))
            ++level;
        if (isOwnFuniture(FunitureId.DEVELOPER_DESK))
            ++level;

        this.level = level;
        levelUpSkill(level);
    }

    private bool isOwnFuniture(FunitureId id) {
        if (Singleton<FunitureInfos>.Instance.funitureOwnStatus[(int)id]) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gains alternate, starting with horizontal. An amount of 3 gives +2 columns and +1 row,
    /// taking the ranges from 1 and 2 to 3 and 3. All ten items give 6 columns and 7 rows.
    /// </summary>
    private void levelUpSkill(int amount) {
        for (int i = 0; i < amount; ++i) {
            if (i % 2 == 0) {
                horizontalRange++;
            }
            else {
                verticalRange++;
            }
        }
    }

    public override bool isUnlocked() {
        bool isActive = false;
        isActive |= isOwnFuniture(FunitureId.CAT_BOX);
        isActive |= isOwnFuniture(FunitureId.MOVIE_PROJECTOR_2);
        isActive |= isOwnFuniture(FunitureId.MINI_GAME_MACHINE);
        isActive |= isOwnFuniture(FunitureId.BBQ_GRILL);
        isActive |= isOwnFuniture(FunitureId.X_MAS_TREE);
        isActive |= isOwnFuniture(FunitureId.BROWN_DESK);
        isActive |= isOwnFuniture(FunitureId.SWIMMING_POOL);
        isActive |= isOwnFuniture(FunitureId.RETRO_LAMP_TABLE);
        isActive |= isOwnFuniture(FunitureId.STAY_HUNGRY_STAY_FOOLISH);
        isActive |= isOwnFuniture(FunitureId.DEVELOPER_DESK);
        return isActive;
    }

    /// <summary>
    /// removeBlock pops only the blocks in range, not the cast block itself.
    /// </summary>
    public override void spell(Block block) {
        removeBlock(block);
        makeEffect(block);
        SoundManager.instance.playEffect("explosion");
    }

    /// <summary>
    /// For each distance up to the range, takes the blocks at that distance in the row and then in
    /// the column. Blocks already popped are skipped, so they are neither freed twice nor scored.
    /// Each popped block is freed from the grid before its own spell and its removal call.
    /// </summary>
    private void removeBlock(Block block) {
        long popAmount = 0;

        //Horizontal
        for (int i = 1; i <= horizontalRange; ++i) {
            Block[] aroundBlocks = blockGenerator.getHorizontalBlocks(block.cellPos, i);
            for (int j = 0; j < aroundBlocks.Length; ++j) {
                if (!aroundBlocks[j].isAlreadyPop()) {
                    blockGenerator.remove(aroundBlocks[j]);
                    aroundBlocks[j].spell();
                    aroundBlocks[j].onRemoveFromCell(UnityEngine.Random.Range(1, 5), true);
                    popAmount++;
                }
            }
        }
        //Vertical
        for (int i = 1; i <= verticalRange; ++i) {
            Block[] aroundBlocks = blockGenerator.getVerticalBlocks(block.cellPos, i);
            for (int j = 0; j < aroundBlocks.Length; ++j) {
                if (!aroundBlocks[j].isAlreadyPop()) {
                    blockGenerator.remove(aroundBlocks[j]);
                    aroundBlocks[j].spell();
                    aroundBlocks[j].onRemoveFromCell(UnityEngine.Random.Range(1, 5), true);
                    popAmount++;
                }
            }
        }
        
        makeScoreEffect(popAmount);
    }

    private void makeEffect(Block block) {
        explosionEffector.makeHorizontalExplosionLine(block.thisTrans.position, horizontalRange);
        explosionEffector.makeVerticalExplosionLine(block.thisTrans.position, verticalRange);
        explosionEffector.makeExplosionCircle(block.cellPos);
    }

    /// <summary>
    /// Score is the per-block value for the current level multiplied by the popped count, shown
    /// once on a pooled label; for example, 5 blocks at 10 points give 50. Nothing is shown when no
    /// block popped.
    /// </summary>
    private void makeScoreEffect(long match) {
        if (match.Equals(0)) {
            return;
        }
        
        long addedScore = poPongGameManager.getBlockPopScoreOnThisLevel() * match;

        GameObject scoreObject;
        scoreAnimPool.TryGetNextObject(Vector3.one, Quaternion.identity, out scoreObject);
        scoreObject.GetComponent<ScoreLabel>().popScore(addedScore);
    }

    public override void stop() {
    }

    public int getSkillLevel() {
        return level;
    }
}
