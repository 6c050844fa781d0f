// Something that follows LobbyModeEvent.onLobbyModeChange.
public interface ILobbyModeListener
{
    void onLobbyModeChange(LobbyMode mode);
}
