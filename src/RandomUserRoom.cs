/*
 * Each time the object is enabled, it picks one random entry of randomRoom and shows that entry's
 * room sprite, profile sprite and user id.
 */
using UnityEngine;

public class RandomUserRoom : MonoBehaviour
{
    public UserRoom[] randomRoom;
    public UISprite roomSprite;
    public UISprite profileSprite;
    public UILabel userIdLabel;
    public GameObject roomShadowSprite1;
    public GameObject roomShadowSprite2;

    void OnEnable()
    {
        // The integer Random.Range excludes its upper bound, giving 0 to Length minus 1. An empty
        // array makes the indexing below throw.
        int indexRandom = Random.Range(0, randomRoom.Length);
        roomSprite.spriteName = randomRoom[indexRandom].roomSprite;
        profileSprite.spriteName = randomRoom[indexRandom].profileSprite;
        userIdLabel.text = randomRoom[indexRandom].userId;
        // Only index 7 hides both shadow objects. Every other index shows them.
        if (indexRandom == 7)
        {
            roomShadowSprite1.SetActive(false);
            roomShadowSprite2.SetActive(false);
        }
        else
        {
            roomShadowSprite1.SetActive(true);
            roomShadowSprite2.SetActive(true);
        }
    }
}
