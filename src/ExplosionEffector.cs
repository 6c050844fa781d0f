/*
 * Draws the visuals of the Explosion skill from pooled effect objects. It places one stretched
 * horizontal line and one vertical line on the cast block, and circles that ripple outward cell by
 * cell. Awake finds the Explosion and BlockGenerator objects by name, and Start takes the three
 * pools from PoolContainer, so effects can be requested only after Start.
 */
using UnityEngine;
using System.Collections;

using EZObjectPools;

public class ExplosionEffector : MonoBehaviour {
    private Explosion explosion;

    private EZObjectPool horizontalEffectPool;
    private EZObjectPool verticalEffectPool;

    private EZObjectPool explosionEffectPool;

    private BlockGenerator blockGenerator;
    private WaitForSeconds wait = new WaitForSeconds(0.033f);

    private void Awake() {
        explosion = GameObject.Find("Explosion").GetComponent<Explosion>();
        blockGenerator = GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>();
    }

    private void Start() {
        PoolContainer poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
        horizontalEffectPool = poolContainer.getPool("Effect_Explosion_Line_Horizontal");
        verticalEffectPool = poolContainer.getPool("Effect_Explosion_Line_Vertical");

        explosionEffectPool = poolContainer.getPool("Effect_Explosion");
    }

    /// <summary>
    /// Stretches the line to cover distance cells on each side plus the centre cell: distance 2
    /// gives 1.47 * 5 = 7.35 units. Only the second size component changes.
    /// </summary>
    public void makeHorizontalExplosionLine(Vector3 position, int distance) {
        GameObject horizontalLine;
        horizontalEffectPool.TryGetNextObject(position, Quaternion.identity, out horizontalLine);
        SpriteRenderer spriteRenderer = horizontalLine.GetComponentInChildren<SpriteRenderer>();
        float width = BlockGenerator.ROW_DISTANCE * (distance * 2 + 1);
        spriteRenderer.size = new Vector2(spriteRenderer.size.x, width);
    }

    public void makeVerticalExplosionLine(Vector3 position, int distance) {
        GameObject verticalLine;
        verticalEffectPool.TryGetNextObject(position, Quaternion.identity, out verticalLine);
        verticalLine.transform.position = position;
        SpriteRenderer spriteRenderer = verticalLine.GetComponentInChildren<SpriteRenderer>();
        float width = BlockGenerator.COL_DISTANCE * (distance * 2 + 1);
        spriteRenderer.size = new Vector2(spriteRenderer.size.x, width);
    }

    public void makeExplosionCircle(int cellPos) {
        StartCoroutine(makeExplosionCircleCoroutine(cellPos));
    }

    /// <summary>
    /// Each step i spawns circles on the cells i columns and i rows away that are still within each
    /// range, then waits 0.033 s. It stops when i reaches the larger range, so that range must be
    /// at least 2 for the loop to end. With horizontal 1 and vertical 2, only the vertical cells at
    /// distance 1 get circles. Circles also appear on empty cells.
    /// </summary>
    IEnumerator makeExplosionCircleCoroutine(int cellPos) {
        int i = 1;
        int iteration = explosion.horizontalRange < explosion.verticalRange ? explosion.verticalRange : explosion.horizontalRange;
        while (true) {
            if (i < explosion.horizontalRange) {
            BlockExistData[] horizontalPosition = blockGenerator.getHorizontalPosition(cellPos, i);
            for (int j = 0; j < horizontalPosition.Length; ++j) {
                makeExplosionCircle(horizontalPosition[j].worldPos);
            }
            }
            if (i < explosion.verticalRange) {
            BlockExistData[] verticalPosition = blockGenerator.getVerticalPosition(cellPos, i);
            for (int j = 0; j < verticalPosition.Length; ++j) {
                makeExplosionCircle(verticalPosition[j].worldPos);
            }
            }
            
            i++;
            if (i.Equals(iteration)) {
                yield break;
            }
            yield return wait;
        }
    }
    
    /// <summary>
    /// Takes one circle from the pool at the given position.
    /// </summary>
    private void makeExplosionCircle(Vector3 position) {
        GameObject circle;
        explosionEffectPool.TryGetNextObject(position, Quaternion.identity, out circle);
    }
}
