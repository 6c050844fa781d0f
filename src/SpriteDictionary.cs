using UnityEngine;

/// <summary>
/// The furniture pictures by name, for the shop's cards.
/// </summary>
public class SpriteDictionary : Singleton<SpriteDictionary>
{
    public Sprite[] sprites;

    protected SpriteDictionary()
    {
    }

    public Sprite getSprite(string spriteName)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name == spriteName)
            {
                return sprites[i];
            }
        }
        return null;
    }
}
