/// <summary>
/// States of a game run, set through GameManager.
/// </summary>
public enum GameState
{
    READY,
    TUTORIAL,
    IDLE,
    PAUSE,
    PAUSE_ONLY_GAME,
    ONE_MORE_CHANCE,
    END
}

/// <summary>
/// How the PoPong scene was entered; PoPongStarter waits for the transition window only when
/// coming from the lobby.
/// </summary>
public enum SCENE_LOAD_TYPE
{
    FROM_LOBBY,
    RELOAD,
    NEXT_STAGE
}

/// <summary>
/// Lobby mode switch: stage (pref "mode" 0) or infinite (1).
/// </summary>
public enum GameMode
{
    STAGE,
    INFINITE
}

/// <summary>
/// Window ids passed to WindowManager.show as int.
/// </summary>
public enum WINDOW_TYPE
{
    POPONG_TUTORIAL = WindowManager.TUTORIAL
}

/// <summary>
/// PoPong active skills, in the order of LevelBinder's icon and label arrays.
/// </summary>
public enum SKillType
{
    TIME_PAUSE,
    BOMB,
    SAME_COLOR_POP
}
