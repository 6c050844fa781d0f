using System.Linq;
using UnityEngine;
using Xunit;

// The rules the Lobby's jobs rest on, on the scene the host builds.
public class LobbyRulesTests
{
    [Fact]
    public void MembershipDiscountIsTruncatedAndAnExactBalanceIsEnough()
    {
        Lobby.Start(("coin", "699"), ("MyMemberShip", 2));
        Lobby.Do("click ShopButton", "click Grid/0");
        FuniturePurchaser buyer = GameObject.Find("Card_CAT_BOX/Buy").GetComponent<FuniturePurchaser>();
        FunitureModel odd = Lobby.Model(FunitureId.CAT_BOX);
        odd.price = 999;
        buyer.init(odd);
        Assert.Equal("699", buyer.priceLabel.text);
        buyer.onTryBuy();
        buyer.onTryBuy();
        Assert.Equal("0", Lobby.Pref("coin"));
        Assert.Equal("1", Lobby.Pref("ownFunitureNum"));
        PlayerPrefs.DeleteKey("MyMemberShip");
        buyer.init(odd);
        Assert.Equal("999", buyer.priceLabel.text);
    }

    [Fact]
    public void FootprintTakesTheFreeGridCellsOfItsSizeTurnedByRotation()
    {
        Lobby.Start();
        CellGenerator grid = GameObject.Find("Rooms/CellGenerator").GetComponent<CellGenerator>();
        System.Func<int, int, Cell> cell = (x, y) => GameObject.Find("Rooms/CellGenerator/Cell_" + x + "_" + y).GetComponent<Cell>();
        Vector3 size = GameObject.Find("Prefabs").transform.Find("GAME_CONSOLE_SET").GetComponent<Funiture>().scaleRegion;
        Assert.Equal(new Vector3(2, 1, 1), size);
        Assert.Equal(new[] { cell(5, 4), cell(6, 4) }, grid.getFuniturePositionedLandableCells(cell(5, 4), size, 0));
        Assert.Equal(new[] { cell(6, 3), cell(6, 4) }, grid.getFuniturePositionedLandableCells(cell(6, 3), size, 1));
        Assert.Equal(new[] { cell(6, 3) }, grid.getFuniturePositionedLandableCells(cell(6, 3), size, 2));
        cell(6, 4).fill();
        Assert.Equal(new[] { cell(5, 4) }, grid.getFuniturePositionedLandableCells(cell(5, 4), size, 0));
        // A wall piece hangs only on the back row.
        Assert.Equal(cell(4, 3), grid.getNearestCell(FunitureType.FLOOR, cell(4, 3).transform.position));
        Assert.Equal(cell(3, 1), grid.getNearestCell(FunitureType.SIDE, cell(4, 3).transform.position));
        Assert.Null(grid.getNearestCell(FunitureType.FLOOR, new Vector3(0, 5, 0)));
    }

    [Fact]
    public void SavedModelsKeepEveryPlacementFieldAcrossAStart()
    {
        Lobby.Start();
        Inventory inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();
        FunitureModel car = Lobby.Model(FunitureId.BABY_CAR);
        inventory.addFuniture(car);
        inventory.addFuniture(Lobby.Model(FunitureId.LAMP));
        Assert.Equal(1, car.id);
        car.isLanded = true;
        car.meetWall = true;
        car.rotation = 3;
        car.sortingOrder = 1001;
        car.worldPos = new SerializableVector3 { x = 1.5f, y = -6.25f, z = -10.01f };
        car.regionCellPos = new SerializableVector3 { x = 5, y = 1 };
        Singleton<SaveAndLoader>.Instance.save(car);
        PlayerPrefs.Save();

        Saves.Restart();
        FunitureModel[] back = Singleton<SaveAndLoader>.Instance.LoadList.ToArray();
        Assert.Equal(new[] { "Baby Car", "Lamp" }, back.Select(m => m.displayName));
        Assert.Equal((1, true, true, 3, 1001), (back[0].id, back[0].isLanded, back[0].meetWall, back[0].rotation, back[0].sortingOrder));
        Assert.Equal(car.worldPos, back[0].worldPos);
        Assert.Equal(car.regionCellPos, back[0].regionCellPos);
        Assert.False(back[1].isLanded);
    }
}
