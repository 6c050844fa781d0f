/*
 * Repeatedly grows a SpriteRenderer's size from from toward to in seperate steps, one every
 * interval seconds. A nested coroutine eases in each step. Once the next step would pass to.x, the
 * size snaps back to from. Enabling the object restarts the cycle from from.
 */
using System.Collections;
using UnityEngine;

public class PaintAnimation : MonoBehaviour
{
    public Vector2 from;
    public Vector2 to;
    public int seperate;
    public float interval;
    private SpriteRenderer spriteRenderer;
    private WaitForSeconds wait;
    private Vector2 delta;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        wait = new WaitForSeconds(interval);
    }

    private void OnEnable()
    {
        // Per-step change: with from.x 0, to.x 4 and seperate 4, delta.x is 1, so the width steps
        // toward about 1, 2, 3 and 4 before resetting.
        float dx = (to.x - from.x) / seperate;
        float dy = (to.y - from.y) / seperate;

        delta = new Vector2(dx, dy);

        spriteRenderer.size = from;

        StartCoroutine(paintCoroutine());
    }

    IEnumerator paintCoroutine()
    {
        while (true)
        {
            yield return wait;
            if (spriteRenderer.size.x + delta.x <= to.x)
            {
                Vector2 target = new Vector2(spriteRenderer.size.x + delta.x, spriteRenderer.size.y + delta.y);
                // Waiting on the nested coroutine keeps the next interval from starting until this
                // step settles.
                yield return StartCoroutine(paintSmoothlyCoroutine(target));
            }
            else
            {
                spriteRenderer.size = from;
            }
        }
    }

    IEnumerator paintSmoothlyCoroutine(Vector2 target)
    {
        while (true)
        {
            spriteRenderer.size = Vector2.Lerp(spriteRenderer.size, target, Time.deltaTime * 15f);
            // Lerp only nears the target, so a step ends once the size is within 0.01 of it.
            if (Vector2.Distance(spriteRenderer.size, target) < 0.01f)
            {
                yield break;
            }
            yield return null;
        }
    }
}
