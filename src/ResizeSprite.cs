/*
 * Multiplies the sprite's width and height by 1.4 and truncates. Repeated calls compound: 100,
 * then 140, then 196.
 */
using UnityEngine;

public class ResizeSprite : MonoBehaviour
{
    public UI2DSprite uiSprite;
    public void resize()
    {
        uiSprite.width = (int)(uiSprite.width * 1.4f);
        uiSprite.height = (int)(uiSprite.height * 1.4f);
    }
}
