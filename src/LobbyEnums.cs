/// <summary>
/// What the lobby is doing; LobbyModeEvent holds the current one.
/// </summary>
public enum LobbyMode
{
    INIT,
    TUTORIAL_START,
    TUTORIAL_ENTER_SHOP,
    TUTORIAL_SELECT_ROOM,
    TUTORIAL_ENTER_EDIT_MODE,
    TUTORIAL_EXIT_SHOP,
    WINDOW_SHOW_UP,
    LOOK,
    SELECT_OR_ADD_ROOM,
    READY_TO_EDIT,
    EDITING
}

/// <summary>
/// Furniture brands. The shop's pages are indexed by the value plus one, so the unbranded page is 0.
/// </summary>
public enum Brand
{
    UNBRANDED = -1,
    ROMEOW,
    PLAY_GROUNDS,
    ROMANTIC_HOLIDAY,
    CHERRY_BARB,
    MERRY_WINTER,
    JULIS,
    SUMMER_BREEZE,
    DAY_DREAM,
    HELLO_WORLD
}

/// <summary>
/// FLOOR and SIDE pieces stand on the room's cells (SIDE ones against the back wall); a room has
/// one ROOM (its walls and floor) and one FLOOR_TILE, each in a fixed place.
/// </summary>
public enum FunitureType
{
    FLOOR,
    FLOOR_TILE,
    ROOM,
    SIDE
}

/// <summary>
/// Membership tiers in rising order; the saved "MyMemberShip" is one of these, or -1 for none.
/// </summary>
public enum MemberShipType
{
    GOLD,
    PLATINUM,
    DIAMOND
}
