/// <summary>
/// Something that follows LobbyModeEvent.onLobbyModeChange.
/// </summary>
public interface ILobbyModeListener
{
    void onLobbyModeChange(LobbyMode mode);
}
