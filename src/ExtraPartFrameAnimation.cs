/*
 * Shows one extra sprite object per rotation index and draws it just above a given sorting order.
 * Awake caches each object's SpriteRenderer in a parallel array that onChangeSortingOrder reads,
 * so Awake must run first.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ExtraPartFrameAnimation : MonoBehaviour,IFunitureAnimation
{
    public GameObject[] extraSpriteRendererGo;

    private SpriteRenderer[] extraSpriteRenderer;
    // Use this for initialization
    void Awake()
    {
        extraSpriteRenderer = new SpriteRenderer[extraSpriteRendererGo.Length];
        for (int i = 0; i < extraSpriteRendererGo.Length; i++)
        {
            if (extraSpriteRendererGo[i] != null)
            {
                extraSpriteRenderer[i] = extraSpriteRendererGo[i].GetComponent<SpriteRenderer>();
            }
        }
    }
    
    /// <summary>
    /// Only the slot whose index equals rotation is activated; rotation 2 with four slots shows
    /// slot 2, and an out-of-range rotation hides every slot.
    /// </summary>
    public void onChangeRotation(int rotation)
    {
        for (int i = 0; i < extraSpriteRendererGo.Length; i++)
        {
            if (i==rotation)
            {
                if (extraSpriteRendererGo[i] != null)
                {
                    extraSpriteRendererGo[i].SetActive(true);
                }
            } else {
                if (extraSpriteRendererGo[i] != null)
                {
                    extraSpriteRendererGo[i].SetActive(false);
                }
            }
        }
    }
    
    public void onChangeSortingOrder(int sortingOrder)
    {
        for (int i = 0; i < extraSpriteRenderer.Length; i++)
        {
            if (extraSpriteRenderer[i] != null)
            {
                // Adding one draws these sprites above anything at sortingOrder; 5 becomes 6.
                extraSpriteRenderer[i].sortingOrder = sortingOrder + 1;
            }
        }
    }
}
