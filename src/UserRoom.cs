/// <summary>
/// One sample room of another player, as RandomUserRoom shows it.
/// </summary>
[System.Serializable]
public class UserRoom
{
    public string roomSprite;
    public string profileSprite;
    public string userId;
}
