// The furniture catalogue, which the game keeps in FunitureInfos.infos (set in the inspector): one row
// per FunitureId, in its order. Columns: id | brand | type | name | size (cells, or Room/Floor) |
// price in coins | skill text | passive bonus. The pool, prefab and sprite names follow the id.
using System;
using UnityEngine;

public static class FurnitureCatalogue
{
    /// <summary>
    /// Load requires each row to sit at the index equal to its FunitureId value, so adding a piece
    /// means adding its row at the enum's position; columns are read by position after splitting on
    /// '|'.
    /// </summary>
    static readonly string[] Rows =
    {
        "BASIC_ROOM|UNBRANDED|ROOM|Basic Room|Room|500|+1 Bonus coin|1",
        "GOLD_MEMBERSHIP_ROOM|UNBRANDED|ROOM|Gold Room|Room|0|+3 Bonus coin|3",
        "PLATINUM_MEMBERSHIP_ROOM|UNBRANDED|ROOM|Platinum Room|Room|0|+4 Bonus coin|4",
        "DIAMOND_MEMBERSHIP_ROOM|UNBRANDED|ROOM|Diamond Room|Room|0|+5 Bonus coin|5",
        "CAT_BOX|ROMEOW|FLOOR|Cat Box|1x1|1200|Time skill level up|0",
        "LAMP|ROMEOW|FLOOR|Lamp|1x1|1500|Bomb skill level up|0",
        "GAME_CONSOLE_SET|ROMEOW|FLOOR|Game Console Set|2x1|2500|Color pop skill level up|0",
        "BIG_FOOTBALL_BANNER|PLAY_GROUNDS|SIDE|Big Football Banner|2x1|1800|+1 Bonus coin|1",
        "TOBACCO_PIPE|PLAY_GROUNDS|FLOOR|Tobacco Pipe|1x1|900|+1 Bonus coin|1",
        "FLOOR_FOOTBALL|PLAY_GROUNDS|FLOOR_TILE|Football Floor|Floor|2000|+2 Bonus coin|2",
        "BIG_CORK_BOARD|PLAY_GROUNDS|SIDE|Big Cork Board|2x1|1500|+1 Bonus coin|1",
        "BABY_CAR|PLAY_GROUNDS|FLOOR|Baby Car|2x1|1700|+1 Bonus coin|1",
        "SILVER_BOW|PLAY_GROUNDS|SIDE|Silver Bow|1x1|800|+1 Bonus coin|1",
        "MOVIE_PROJECTOR_1|ROMANTIC_HOLIDAY|FLOOR|Movie Projector|1x1|3000|Time skill level up|0",
        "MOVIE_PROJECTOR_2|ROMANTIC_HOLIDAY|FLOOR|Movie Screen|2x1|3500|Bomb skill level up|0",
        "MINI_GAME_MACHINE|ROMANTIC_HOLIDAY|FLOOR|Mini Game Machine|1x1|3200|Bomb skill level up|0",
        "BBQ_GRILL|ROMANTIC_HOLIDAY|FLOOR|BBQ Grill|1x1|2800|Bomb skill level up|0",
        "CHERRYBARB_AQUARIUM|CHERRY_BARB|FLOOR|Aquarium|2x1|4000|Time skill level up|0",
        "LAPTOP_TABLE|CHERRY_BARB|FLOOR|Laptop Table|2x1|4200|Color pop skill level up|0",
        "BROWN_DESK|CHERRY_BARB|FLOOR|Brown Desk|2x1|3800|Bomb skill level up|0",
        "X_MAS_TREE|MERRY_WINTER|FLOOR|X-mas Tree|1x1|4500|Bomb skill level up|0",
        "RETRO_GAME_CONSOLE|MERRY_WINTER|FLOOR|Retro Game Console|1x1|4300|Time skill level up|0",
        "DESIGNER_DESK|MERRY_WINTER|FLOOR|Designer Desk|2x1|4800|Color pop skill level up|0",
        "PINK_SHIT1|JULIS|FLOOR_TILE|Pink Sheet|Floor|2200|+2 Bonus coin|2",
        "PRINCESS_ROOM4|JULIS|ROOM|Princess Room|Room|5000|+3 Bonus coin|3",
        "WALL42|JULIS|SIDE|Pink Wall Frame|1x1|1200|+1 Bonus coin|1",
        "KITCHEN_ROOM4|JULIS|ROOM|Kitchen Room|Room|4500|+3 Bonus coin|3",
        "KITCHEN_ROOM5|JULIS|ROOM|Open Kitchen Room|Room|4800|+3 Bonus coin|3",
        "SWIMMING_POOL|SUMMER_BREEZE|FLOOR|Swimming Pool|2x2|6000|Bomb skill level up|0",
        "WHITE_WINDY_ROOM|SUMMER_BREEZE|ROOM|White Windy Room|Room|6500|Color pop skill level up|0",
        "MODERN_LAMP|SUMMER_BREEZE|FLOOR|Modern Lamp|1x1|5000|Time skill level up|0",
        "RETRO_LAMP_TABLE|SUMMER_BREEZE|FLOOR|Retro Lamp Table|1x1|5200|Bomb skill level up|0",
        "STAY_HUNGRY_STAY_FOOLISH|SUMMER_BREEZE|SIDE|Stay Hungry Stay Foolish|2x1|5500|Bomb skill level up|0",
        "WALL2|DAY_DREAM|SIDE|Dream Wall Frame|1x1|1300|+1 Bonus coin|1",
        "LIVING_ROOM4|DAY_DREAM|ROOM|Living Room|Room|5000|+3 Bonus coin|3",
        "WEDDING_RING_ROOM|DAY_DREAM|ROOM|Wedding Ring Room|Room|7000|+3 Bonus coin|3",
        "WEDDING_DRESS_ROOM|DAY_DREAM|ROOM|Wedding Dress Room|Room|7000|+3 Bonus coin|3",
        "DEVELOPER_DESK|HELLO_WORLD|FLOOR|Developer Desk|2x1|9900|Bomb skill level up|0",
    };

    public static FunitureModel[] Load()
    {
        FunitureModel[] infos = new FunitureModel[Rows.Length];
        for (int i = 0; i < Rows.Length; i++)
        {
            // Every row must have eight fields; a row with fewer makes the indexing below throw.
            string[] c = Rows[i].Split('|');
            // Enum.Parse throws ArgumentException for a name that FunitureId does not define, and
            // the same goes for the brand and type columns.
            FunitureId id = (FunitureId)Enum.Parse(typeof(FunitureId), c[0]);
            // Guards the order: if a row's enum value is not its index, loading stops and names
            // the row, so every later lookup by (int)id stays correct.
            if ((int)id != i) throw new InvalidOperationException("catalogue row " + i + " is " + c[0]);
            // The id doubles as the name used for pools and prefabs, and its lower-case form is
            // the sprite name, e.g. "CAT_BOX" gives "cat_box".
            infos[i] = new FunitureModel
            {
                funitureId = id,
                brand = (Brand)Enum.Parse(typeof(Brand), c[1]),
                type = (FunitureType)Enum.Parse(typeof(FunitureType), c[2]),
                funitureName = c[0],
                displayName = c[3],
                spriteName = c[0].ToLowerInvariant(),
                size = c[4],
                price = long.Parse(c[5]),
                skillDes = c[6],
                passiveBonus = int.Parse(c[7]),
            };
        }
        return infos;
    }

    // The cells a piece covers, from its size ("2x1"); rooms and floor tiles cover none.
    public static Vector3 Footprint(FunitureModel model)
    {
        // "2x1" splits into "2" and "1", giving (2, 1, 1), and "2x2" gives (2, 2, 1); "Room" or
        // "Floor" has no 'x', splits into one part and gives Vector3.zero.
        string[] wh = model.size.Split('x');
        // The depth is always 1; a size such as "ax1" makes int.Parse throw.
        return wh.Length == 2 ? new Vector3(int.Parse(wh[0]), int.Parse(wh[1]), 1) : Vector3.zero;
    }
}
