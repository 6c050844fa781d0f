/*
 * Holds the furniture catalog as an inspector-filled array of FunitureModel and a per-id ownership
 * table loaded from PlayerPrefs. Start fills the ownership table, and onFunitureSaveStatusChange
 * reloads it when called. Both arrays are read by enum index, so entries must follow FunitureId
 * order. It also maps brands to display names and logo sprite names, and can fill in skill
 * descriptions by brand.
 */
using UnityEngine;

public class FunitureInfos : Singleton<FunitureInfos> {
    /// <summary>
    /// FunitureInfoBinder reads entry (int)id, so position i must hold the model for FunitureId
    /// value i.
    /// </summary>
    public FunitureModel[] infos;
    /// <summary>
    /// Ownership flags by FunitureId value, rebuilt from PlayerPrefs by updateFunitureOwnStatus.
    /// </summary>
    public bool[] funitureOwnStatus;

    /// <summary>
    /// Protected, so code outside the class hierarchy cannot create it with new.
    /// </summary>
    protected FunitureInfos ()
    {
    }

	void Start () {
        updateFunitureOwnStatus();
	}

    /// <summary>
    /// Writes skillDes for the catalog by brand. Within each handled brand, listed ids get a skill
    /// line first. The rest fall back by type: ROOM gets one coin more than FLOOR_TILE, and
    /// FLOOR_TILE one more than every other type. Across the five brands, in the order checked, the
    /// fallback amounts are 3/2/1, 3/2/1, 4/3/2, 4/3/2 and 5/4/3. Brands that are not checked keep
    /// their existing skillDes.
    /// </summary>
    void bindDescriptionPromatically()
    {
        for (int i = 0; i < infos.Length; i++)
        {
            if (infos[i].brand == Brand.ROMEOW)
            {
                // An id match is tested before the type fallback, so a listed id always gets its
                // skill line even if its type is ROOM or FLOOR_TILE.
                if (infos[i].funitureId == FunitureId.CAT_BOX)
                {
                    infos[i].skillDes = "Time skill level up";
                }
                else if (infos[i].funitureId == FunitureId.LAMP)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].funitureId == FunitureId.GAME_CONSOLE_SET)
                {
                    infos[i].skillDes = "Color pop skill level up";
                }
                else if (infos[i].type == FunitureType.ROOM)
                {
                    infos[i].skillDes = "+3 Bonus coin";
                }
                else if (infos[i].type == FunitureType.FLOOR_TILE)
                {
                    infos[i].skillDes = "+2 Bonus coin";
                }
                else
                {
                    infos[i].skillDes = "+1 Bonus coin";
                }
            }
            else if (infos[i].brand == Brand.ROMANTIC_HOLIDAY)
            {
                if (infos[i].funitureId == FunitureId.MOVIE_PROJECTOR_1)
                {
                    infos[i].skillDes = "Time skill level up";
                }
                else if (infos[i].funitureId == FunitureId.MOVIE_PROJECTOR_2)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].funitureId == FunitureId.MINI_GAME_MACHINE)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].funitureId == FunitureId.BBQ_GRILL)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].type == FunitureType.ROOM)
                {
                    infos[i].skillDes = "+3 Bonus coin";
                }
                else if (infos[i].type == FunitureType.FLOOR_TILE)
                {
                    infos[i].skillDes = "+2 Bonus coin";
                }
                else
                {
                    infos[i].skillDes = "+1 Bonus coin";
                }

            }
            else if (infos[i].brand == Brand.CHERRY_BARB)
            {
                if (infos[i].funitureId == FunitureId.CHERRYBARB_AQUARIUM)
                {
                    infos[i].skillDes = "Time skill level up";
                }
                else if (infos[i].funitureId == FunitureId.LAPTOP_TABLE)
                {
                    infos[i].skillDes = "Color pop skill level up";
                }
                else if (infos[i].funitureId == FunitureId.BROWN_DESK)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].type == FunitureType.ROOM)
                {
                    infos[i].skillDes = "+4 Bonus coin";
                }
                else if (infos[i].type == FunitureType.FLOOR_TILE)
                {
                    infos[i].skillDes = "+3 Bonus coin";
                }
                else
                {
                    infos[i].skillDes = "+2 Bonus coin";
                }
            }
            else if (infos[i].brand == Brand.MERRY_WINTER)
            {
                if (infos[i].funitureId == FunitureId.X_MAS_TREE)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].funitureId == FunitureId.RETRO_GAME_CONSOLE)
                {
                    infos[i].skillDes = "Time skill level up";
                }
                else if (infos[i].funitureId == FunitureId.DESIGNER_DESK)
                {
                    infos[i].skillDes = "Color pop skill level up";
                }
                else if (infos[i].type == FunitureType.ROOM)
                {
                    infos[i].skillDes = "+4 Bonus coin";
                }
                else if (infos[i].type == FunitureType.FLOOR_TILE)
                {
                    infos[i].skillDes = "+3 Bonus coin";
                }
                else
                {
                    infos[i].skillDes = "+2 Bonus coin";
                }
            }
            else if (infos[i].brand == Brand.SUMMER_BREEZE)
            {
                if (infos[i].funitureId == FunitureId.SWIMMING_POOL)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].funitureId == FunitureId.WHITE_WINDY_ROOM)
                {
                    infos[i].skillDes = "Color pop skill level up";
                }
                else if (infos[i].funitureId == FunitureId.MODERN_LAMP)
                {
                    infos[i].skillDes = "Time skill level up";
                }
                else if (infos[i].funitureId == FunitureId.RETRO_LAMP_TABLE)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].funitureId == FunitureId.STAY_HUNGRY_STAY_FOOLISH)
                {
                    infos[i].skillDes = "Bomb skill level up";
                }
                else if (infos[i].type == FunitureType.ROOM)
                {
                    infos[i].skillDes = "+5 Bonus coin";
                }
                else if (infos[i].type == FunitureType.FLOOR_TILE)
                {
                    infos[i].skillDes = "+4 Bonus coin";
                }
                else
                {
                    infos[i].skillDes = "+3 Bonus coin";
                }
            }
        }
    }

    /// <summary>
    /// The array size comes from TanUtil.GetEnumEntries for FunitureId. Slot i reads key
    /// IS_OWN_FUNITURE plus i, and only a stored 1 means owned. A missing key reads as the default
    /// 0, so it and any value other than 1 count as not owned.
    /// </summary>
    void updateFunitureOwnStatus()
    {
        funitureOwnStatus = new bool[TanUtil.GetEnumEntries<FunitureId>()];

        for (int i = 0; i < funitureOwnStatus.Length; i++)
        {
            funitureOwnStatus[i] = PlayerPrefs.GetInt(SaveAndLoader.IS_OWN_FUNITURE + i, 0) == 1 ? true : false;
        }
    }

    /// <summary>
    /// Call this after ownership is saved so readers see the new values; it replaces the array
    /// rather than editing the old one.
    /// </summary>
    public void onFunitureSaveStatusChange()
    {
        updateFunitureOwnStatus();
    }

    /// <summary>
    /// Any brand without a case returns "NO BRAND".
    /// </summary>
    public string getBrandName(Brand brand)
    {
        string brandName = "NO BRAND";

        switch (brand)
        {
            case Brand.ROMEOW:
                brandName = "ROMEOW";
                break;
            case Brand.PLAY_GROUNDS:
                brandName = "PLAYGROUNDS";
                break;
            case Brand.ROMANTIC_HOLIDAY:
                brandName = "ROMANTIC HOLIDAY";
                break;
            case Brand.CHERRY_BARB:
                brandName = "CHERRY BARB";
                break;
            case Brand.MERRY_WINTER:
                brandName = "MERRY WINTER";
                break;
            case Brand.JULIS:
                brandName = "JULIS";
                break;
            case Brand.SUMMER_BREEZE:
                brandName = "SUMMER BREEZE";
                break;
            case Brand.DAY_DREAM:
                brandName = "DAY DREAM";
                break;
            case Brand.HELLO_WORLD:
                brandName = "HELLO WORLD";
                break;
        }

        return brandName;
    }

    /// <summary>
    /// Any brand without a case falls back to romeow_logo, the same sprite as the first case.
    /// </summary>
    public string getBrandUISpriteName(Brand brand)
    {
        string brandLogoSpriteName = "romeow_logo";

        switch (brand)
        {
            case Brand.ROMEOW:
                brandLogoSpriteName = "romeow_logo";
                break;
            case Brand.PLAY_GROUNDS:
                brandLogoSpriteName = "ui_playgrounds_logo";
                break;
            case Brand.ROMANTIC_HOLIDAY:
                brandLogoSpriteName = "ui_romaticholiday_logo";
                break;
            case Brand.CHERRY_BARB:
                brandLogoSpriteName = "ui_cherrybarb_logo";
                break;
            case Brand.MERRY_WINTER:
                brandLogoSpriteName = "ui_merrywinter_logo";
                break;
            case Brand.JULIS:
                brandLogoSpriteName = "ui_julis_logo";
                break;
            case Brand.SUMMER_BREEZE:
                brandLogoSpriteName = "ui_summerbreeze_logo";
                break;
            case Brand.DAY_DREAM:
                brandLogoSpriteName = "ui_daydream_logo";
                break;
            case Brand.HELLO_WORLD:
                brandLogoSpriteName = "ui_helloworld_logo";
                break;
        }

        return brandLogoSpriteName;
    }
}
