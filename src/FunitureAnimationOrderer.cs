/*
 * Each time it is enabled, draws this sprite one sorting order above its furniture's current
 * sprite.
 */
using UnityEngine;

public class FunitureAnimationOrderer : MonoBehaviour 
{
	public Funiture furniture;
    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        spriteRenderer.sortingOrder = furniture.getSortingOrder() + 1;
    }
}
