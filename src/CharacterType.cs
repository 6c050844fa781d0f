/// <summary>
/// Character rarity, as CharacterData's NORMAL, UNIQUE and LEGEND names and colours.
/// </summary>
public enum CharacterType
{
    NORMAL,
    UNIQUE,
    LEGEND
}

/// <summary>
/// Bosses of the boss stages; StageManager maps each to its enemy prefab index.
/// </summary>
public enum bossType
{
    COMMANDER_DAMAGE,
    COMMANDER_HEIST,
    COMMANDER_BOTH,
    PALADIN,
    HEALER,
    FIRE_ELEMENTAL,
    THUNDER_ELEMENTAL,
    WATER_ELEMENTAL,
    DRAGON
}
