/*
 * Exercises the lobby scene end to end. Each test seeds prefs through Lobby.Start, then feeds
 * Lobby.Do command strings (click, tap, wait, down/move/up, show, prefs). It asserts on the text
 * those commands return, on the mode held by the LobbyModeEvent singleton, and on saved prefs and
 * scene objects. Lobby.Piece builds a saved furniture record, and Lobby.Saved and Lobby.Pref read
 * saved values back. Saves.Restart reloads the scene so that later checks see what was persisted.
 * Command order matters: a click only reaches what an earlier step put on screen, and waits let
 * timed UI settle before the next check.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    /// <summary>
    /// Read fresh on each use, so it gives the mode after the latest Lobby.Do step.
    /// </summary>
    static LobbyMode Mode { get { return Singleton<LobbyModeEvent>.Instance.Mode; } }

    [Fact]
    public void StartPlacesSavedFurnitureAndLoadsTheInventory()
    {
        // Three records: the first two are landed at the given x, y, z with rotations 0 and 1,
        // shown as Sprite0 and Sprite1. The lamp takes Piece's defaults and stays unplaced.
        Lobby.Start(("ownFunitureNum", 3),
            ("ownFuniture1", Lobby.Piece(FunitureId.BASIC_ROOM, 1, true, 0, 0, 0.1f, 0, 1)),
            ("ownFuniture2", Lobby.Piece(FunitureId.CAT_BOX, 2, true, 2, -7, -10, 1, 1000)),
            ("ownFuniture3", Lobby.Piece(FunitureId.LAMP, 3)));
        string screen = Lobby.Do("show");
        Assert.Contains("BASIC_ROOM(Clone)/Sprite0 at (0, 0): basic_room", screen);
        Assert.Contains("CAT_BOX(Clone)/Sprite1 at (2, -7): cat_box_1", screen);
        // An unlanded piece gets no clone in the room.
        Assert.DoesNotContain("LAMP(Clone)", screen);
        // The saved z of -10 is kept, although show prints only x and y.
        Assert.Equal(-10f, Lobby.Clone("CAT_BOX").transform.position.z);
        // Only the lamp reaches the inventory, as Item3, matching both its slot and its id. Landed
        // pieces stay out of it.
        screen = Lobby.EditRoom0() + Lobby.Do("show");
        Assert.Contains("Items/Item3/Name: \"Lamp\"", screen);
        Assert.DoesNotContain("Items/Item1", screen);
        Assert.DoesNotContain("Items/Item2", screen);
    }

    [Fact]
    public void ModesSwitchTheLobbyUI()
    {
        Lobby.Start();
        Assert.Equal(LobbyMode.LOOK, Mode);
        // LOOK is the start mode, with no room picker on screen.
        Assert.DoesNotContain("RoomSelectUI", Lobby.Do("show"));
        Lobby.Do("click EditButton");
        // EditButton toggles between LOOK and SELECT_OR_ADD_ROOM.
        Assert.Equal(LobbyMode.SELECT_OR_ADD_ROOM, Mode);
        Assert.Contains("RoomSelectUI/ChooseRoom: \"Choose a room to decorate\"", Lobby.Do("show"));
        Lobby.Do("click ShopButton");
        Assert.Equal(LobbyMode.WINDOW_SHOW_UP, Mode);
        // Close returns to the mode the shop was opened from, not to LOOK.
        Lobby.Do("click Close");
        Assert.Equal(LobbyMode.SELECT_OR_ADD_ROOM, Mode);
        Lobby.Do("click EditButton");
        Assert.Equal(LobbyMode.LOOK, Mode);
        Assert.DoesNotContain("RoomSelectUI", Lobby.Do("show"));
    }

    [Fact]
    public void OnlyAnOpenedRoomCanBeFocused()
    {
        Lobby.Start(("ownFunitureNum", 1), ("ownFuniture1", Lobby.Piece(FunitureId.CAT_BOX, 1, true, 2, -7, -10, 1, 1000)));
        // Room 1 at x 14 is not bought yet, so a tap there leaves the mode unchanged.
        Lobby.Do("click EditButton", "wait 1", "tap 14 -3");
        Assert.Equal(LobbyMode.SELECT_OR_ADD_ROOM, Mode);
        // Buying the room plays the purchase sound and stores Room1 = 1.
        Assert.Contains("sound: purchaseComplete", Lobby.Do("click AddRoom1"));
        Assert.Equal("1", Lobby.Pref("Room1"));
        // The wait lets the zoom onto the room finish before the checks.
        Lobby.Do("tap 14 -3", "wait 1");
        Assert.Equal(LobbyMode.READY_TO_EDIT, Mode);
        // Once the zoom onto the room settles, the camera neither pans nor zooms.
        Assert.False(Camera.main.GetComponent<Lean.Touch.LeanCameraZoomSmooth>().enabled);
        // The placement grid moves to the focused room, at (14, -0.2).
        Assert.Equal(new Vector3(14, -0.2f, 0), GameObject.Find("Rooms/CellGenerator").transform.position);
        // The other room gets an AntiTouch blocker while the focused one has none, and the
        // inventory panel opens.
        Assert.NotNull(GameObject.Find("Rooms/Room0/AntiTouch"));
        Assert.Null(GameObject.Find("Rooms/Room1/AntiTouch"));
        Assert.NotNull(GameObject.Find("InventoryPanel/Inventory"));
        // A tap on the cat box in room 0 leaves READY_TO_EDIT as it is.
        Lobby.Do("tap 2 -7");
        Assert.Equal(LobbyMode.READY_TO_EDIT, Mode);
    }

    [Fact]
    public void ShopPagesShowTheirBrandsCardsAtTheMembershipPrice()
    {
        // The prices asserted below hold with MyMemberShip 0. Without that pref the cat box costs
        // 1200, as the purchase test shows.
        Lobby.Start(("MyMemberShip", 0));
        string screen = Lobby.Do("click ShopButton", "show");
        // The shop opens on the unbranded page, with the gold purchase and no brand page.
        Assert.Contains("Page_UNBRANDED/BuyGold", screen);
        Assert.DoesNotContain("Page_ROMEOW", screen);
        // Grid/0 switches to the ROMEOW page and hides the unbranded one.
        screen = Lobby.Do("click Grid/0", "show");
        Assert.Contains("BrandLogo/Name: \"ROMEOW\"", screen);
        Assert.Contains("Card_CAT_BOX/Buy/Price: \"1080\"", screen);
        Assert.Contains("Card_GAME_CONSOLE_SET/Buy/Price: \"2250\"", screen);
        Assert.DoesNotContain("Page_UNBRANDED", screen);
        // Grid/8 opens the page holding the developer desk, and ROMEOW's page closes.
        screen = Lobby.Do("click Grid/8", "show");
        Assert.Contains("Card_DEVELOPER_DESK/Name: \"Developer Desk\"", screen);
        Assert.DoesNotContain("Page_ROMEOW", screen);
    }

    [Fact]
    public void ShopShowsASampleUserRoom()
    {
        Lobby.Start();
        string screen = Lobby.Do("click ShopButton", "show");
        // Takes the id after @ from the label. The room and profile sprite names must end in that
        // id, and the trailing newline pins it to the whole name.
        string user = System.Text.RegularExpressions.Regex.Match(screen, "UserRoom/UserId: \"@(\\w+)\"").Groups[1].Value;
        Assert.Contains("UserRoom/Room: user_room_" + user + "\n", screen);
        Assert.Contains("UserRoom/Profile: profile_" + user + "\n", screen);
    }

    [Fact]
    public void BuyWithCoinsOrBeToldToEarnMore()
    {
        // 1300 coins buy the cat box at 1200, leaving 100, which is too few for a second one.
        Lobby.Start(("coin", "1300"));
        string said = Lobby.Do("click ShopButton", "click Grid/0", "click Card_CAT_BOX/Buy", "show");
        Assert.Contains("Message: \"purchase complete!!\"", said);
        Assert.Contains("Coin: \"100\"", said);
        // The purchase message gives way to a skill-level message about a second later.
        Assert.Contains("Message: \"get Time skill level up\"", Lobby.Do("wait 1.1", "show"));
        Assert.Equal("1", Lobby.Pref("ownFunitureNum"));
        Assert.Equal(FunitureId.CAT_BOX, Lobby.Saved(1).funitureId);
        // An owned card's Buy button is dimmed to alpha 0.4.
        Assert.Equal(0.4f, GameObject.Find("Card_CAT_BOX/Buy").GetComponent<UISprite>().alpha);
        // After the messages clear, a second buy is refused, and neither the coins nor the piece
        // count change.
        said = Lobby.Do("wait 2", "click Card_CAT_BOX/Buy", "show");
        Assert.Contains("Message: \"need more coins\"", said);
        Assert.Contains("sound: wrong", said);
        Assert.Equal("100", Lobby.Pref("coin"));
        Assert.Equal("1", Lobby.Pref("ownFunitureNum"));
    }

    [Fact]
    public void NoAdsAnsweredUnpaidFreesItsButtonAndRestoreFindsNothing()
    {
        Lobby.Start();
        Lobby.Do("click OptionButton");
        // A snapshot of all prefs, compared at the end to show that the unpaid purchase and the
        // empty restore saved nothing.
        string before = Lobby.Do("prefs");
        GameObject loading = GameObject.Find("NoAdsButton").transform.Find("Loading").gameObject;
        // Host.Do discards the output here; the Loading child is inactive once the click returns.
        Host.Do("click NoAdsButton");
        Assert.False(loading.activeSelf);
        Assert.Contains("billing: buy product 0 -> unpaid", Lobby.Do("click NoAdsButton"));
        Assert.Contains("nothing to restore", Lobby.Do("click RestoreButton"));
        Assert.Equal(before, Lobby.Do("prefs"));
    }

    [Fact]
    public void FreeFurnitureAndTheRandomPackOffer()
    {
        // The pack rotation sits at index 0, with its pivot time stored 25 hours back as a
        // DateTime.ToBinary long.
        Lobby.Start(("lastPackIndex", 0), ("pivotTimepack", DateTime.Now.AddHours(-25).ToBinary()));
        string screen = Lobby.Do("click ShopButton", "show");
        Assert.Contains("Packs/GamePack", screen);
        // The free gift grants a cat box without charging coins and moves the offer on to the pack
        // at index 1.
        screen = Lobby.Do("click FreeGift", "wait 1.1", "show");
        Assert.Contains("Message: \"get Time skill level up\"", screen);
        Assert.Equal(FunitureId.CAT_BOX, Lobby.Saved(1).funitureId);
        Assert.Equal("0", Lobby.Pref("coin"));
        Assert.Contains("Packs/PrincessPack", screen);
        Assert.DoesNotContain("Packs/GamePack", screen);
        Assert.Equal("1", Lobby.Pref("lastPackIndex"));
    }

    [Fact]
    public void PlaceDragAndDropIsSavedAndTheReloadRestoresIt()
    {
        Lobby.Start(("ownFunitureNum", 2), ("ownFuniture1", Lobby.Piece(FunitureId.CAT_BOX, 1)), ("ownFuniture2", Lobby.Piece(FunitureId.CAT_BOX, 2)));
        Lobby.EditRoom0();
        Assert.Contains("Placing: \"Cat Box\"", Lobby.Do("click Item1", "show"));
        Assert.Equal(LobbyMode.EDITING, Mode);
        // Drags from (0, -6) in two steps to (2, -7) and releases there.
        Lobby.Do("down 0 -6", "move 1 -6.5", "move 2 -7", "up");
        Assert.Contains("furniturePlaceOk", Lobby.Do("click Done"));
        FunitureModel saved = Lobby.Saved(1);
        // The drop lands at (2, -7), which the grid records as region cell (6, 4, 0).
        Assert.True(saved.isLanded);
        Assert.Equal((2f, -7f), (saved.worldPos.x, saved.worldPos.y));
        Assert.Equal(new Vector3(6, 4, 0), new Vector3(saved.regionCellPos.x, saved.regionCellPos.y, saved.regionCellPos.z));

        // Reloads from the saved prefs, so the checks below see only what was persisted.
        Saves.Restart();
        Assert.Equal(new Vector3(2, -7, -10), Lobby.Clone("CAT_BOX").transform.position);
        Assert.DoesNotContain("Items/Item1", Lobby.EditRoom0() + Lobby.Do("show"));
        // The restored cells keep the second box off the first one's place.
        Lobby.Do("click Item2", "down 0 -6", "move 1 -6.5", "move 2 -7", "up");
        // The rejected drop leaves slot 2 unlanded.
        Assert.Contains("Message: \"Wrong place x(\"", Lobby.Do("click Done", "show"));
        Assert.False(Lobby.Saved(2).isLanded);
    }

    [Fact]
    public void APieceHalfOffTheGridGoesBackToTheInventory()
    {
        Lobby.Start(("ownFunitureNum", 1), ("ownFuniture1", Lobby.Piece(FunitureId.BABY_CAR, 1)));
        Lobby.EditRoom0();
        // The baby car ends at (4.5, -5.5), partly over cell 6_1, which show reports at (5, -5.5)
        // as unlandable.
        Lobby.Do("click Item1", "down 0 -6", "move 3 -5", "move 4.5 -5.5", "up");
        Assert.Contains("Cell_6_1 at (5, -5.5): cell_unlandable", Lobby.Do("show"));
        // Done on an unlandable spot sends the piece back to the inventory and removes its clone.
        string screen = Lobby.Do("click Done", "show");
        Assert.Contains("Message: \"Wrong place x(\"", screen);
        Assert.Contains("Items/Item1", screen);
        Assert.Null(Lobby.Clone("BABY_CAR"));
        Assert.False(Lobby.Saved(1).isLanded);
    }

    [Fact]
    public void RotateUndoAndErase()
    {
        // 0_cells lists room 0's 36 cells, with 1 at entries 27 and 33 for the console's cells and
        // -1 everywhere else.
        Lobby.Start(("ownFunitureNum", 1), ("ownFuniture1", Lobby.Piece(FunitureId.GAME_CONSOLE_SET, 1, true, 1, -6.5f, -10, 0, 1000)),
            ("0_cells", string.Join(",", Enumerable.Range(0, 36).Select(i => i == 33 || i == 27 ? "1" : "-1"))));
        Lobby.EditRoom0();
        // The wait lets the rotation finish; rotation 1 is drawn with Sprite1.
        Lobby.Do("tap 1 -6.5", "click Rotate", "wait 0.2");
        Assert.Contains("GAME_CONSOLE_SET(Clone)/Sprite1", Lobby.Do("show"));
        Lobby.Do("click Done");
        Assert.Equal(1, Lobby.Saved(1).rotation);
        // Rotate then Undo keeps the saved rotation 1 and returns to READY_TO_EDIT.
        Lobby.Do("tap 1 -6.5", "click Rotate", "click Undo");
        Assert.Contains("GAME_CONSOLE_SET(Clone)/Sprite1", Lobby.Do("show"));
        Assert.Equal(LobbyMode.READY_TO_EDIT, Mode);

        string said = Lobby.Do("tap 1 -6.5", "click Erase", "show");
        Assert.DoesNotContain("Wrong place", said);
        Assert.Contains("Items/Item1/Name: \"Game Console Set\"", said);
        Assert.Null(Lobby.Clone("GAME_CONSOLE_SET"));
        Assert.False(Lobby.Saved(1).isLanded);
        // Removing every -1 leaves only commas when no cell still holds 1. For example, "-1,1"
        // would leave ",1" and fail.
        Assert.DoesNotContain("1", PlayerPrefs.GetString("0_cells").Replace("-1", ""));
    }

    [Fact]
    public void OptionsSwitchSoundAndOpenLinks()
    {
        Lobby.Start();
        Assert.Contains("Group/Title: \"OPTIONS\"", Lobby.Do("click OptionButton", "show"));
        // Turning music off mutes the bgm source and stores bgmOn = 0.
        Assert.Contains("BgmButton: ui_bgm_off", Lobby.Do("click BgmButton", "show"));
        Assert.True(SoundManager.instance.bgmAudioSource.mute);
        Assert.Equal("0", Lobby.Pref("bgmOn"));
        Lobby.Do("click EffectButton");
        Assert.Equal("0", Lobby.Pref("effectOn"));
        // With effects off, opening and closing the shop logs no sound line.
        Assert.DoesNotContain("sound:", Lobby.Do("click ShopButton", "click Close"));
        Assert.Contains("open url: https://www.facebook.com/", Lobby.Do("click FacebookButton"));
        Assert.Contains("open url: https://play.google.com/store/apps/dev", Lobby.Do("click MoreGamesButton"));
        // Each link button logs the address it opens, and the rank button asks the social service
        // for the leaderboard.
        Assert.Contains("social: show leaderboard", Lobby.Do("click RankButton"));
    }

    [Fact]
    public void RateDialogAndInstagramTag()
    {
        Lobby.Start();
        Assert.Contains("RateDialog/Content/GoRate", Lobby.Do("click OptionButton", "click RateButton", "show"));
        Assert.Contains("open url: market://details?id=", Lobby.Do("click GoRate"));
        // Later closes the dialog, and the 1.1 s wait covers the closing before show.
        Assert.DoesNotContain("RateDialog", Lobby.Do("click Later", "wait 1.1", "show"));
        Assert.Contains("open url: https://www.instagram.com/explore/tags/", Lobby.Do("click InstaButton"));
    }

    [Fact]
    public void HeartButtonSlidesTheCameraAndInstaButtonsOutAndBack()
    {
        Lobby.Start();
        // Taken before the clicks so its local position can be read after each slide.
        Transform insta = GameObject.Find("Lobby/InstaButton").transform;
        // The first click slides the button to local (0, 240, 0) within the 0.5 s wait and swaps
        // the icon to ui_heart_circle. The second click slides it back to zero.
        Assert.Contains("HeartButton/Icon: ui_heart_circle", Lobby.Do("click HeartButton", "wait 0.5", "show"));
        Assert.Equal(new Vector3(0, 240, 0), insta.localPosition);
        Assert.Contains("HeartButton/Icon: ui_heart\n", Lobby.Do("click HeartButton", "wait 0.5", "show"));
        Assert.Equal(Vector3.zero, insta.localPosition);
    }

    [Fact]
    public void GoToPoPongAndBack()
    {
        Lobby.Start(("coin", "700"), ("didTutorial1", 1), ("ownFunitureNum", 1), ("ownFuniture1", Lobby.Piece(FunitureId.CAT_BOX, 1, true, 2, -7, -10, 0, 1000)));
        Lobby.Do("click PoPongButton", "wait 1");
        Assert.Equal("PoPong", Host.Scene);
        // PoPong shows the same coin total the lobby had.
        Assert.Contains("CoinLabel: \"700\"", Lobby.Do("show"));
        Lobby.Do("click PauseButton", "click PauseHomeButton", "wait 1");
        Assert.Equal("Lobby", Host.Scene);
        // Back in the lobby, time runs at normal speed.
        Assert.Equal(1f, Time.timeScale);
        string screen = Lobby.Do("show");
        Assert.Contains("Lobby/Coin: \"700\"", screen);
        Assert.Contains("CAT_BOX(Clone)/Sprite0 at (2, -7)", screen);
        // Only one GoPopongScene exists after the round trip.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GoPopongScene>());
    }

    [Fact]
    public void BrandLogoStartsThatBrandsStageAndPoPongButtonKeepsIt()
    {
        Lobby.Start(("didTutorial1", 1));
        // On the unbranded first page the logo starts nothing.
        Lobby.Do("click ShopButton", "click BrandLogo");
        Assert.Equal("Lobby", Host.Scene);
        // On the CHERRY BARB page (Grid/3) the logo loads PoPong with that brand's bonus label and
        // music.
        string said = Lobby.Do("click Grid/3", "click BrandLogo", "wait 2", "show");
        Assert.Equal("PoPong", Host.Scene);
        Assert.Contains("BrandBonusLabel: \"CHERRY BARB bonus score +0\"", said);
        Assert.Contains("sound: popong_cherry_barb", said);
        Lobby.Do("click PauseButton", "click PauseHomeButton", "wait 1");
        // The chosen brand is still used when PoPong is entered again from the lobby button.
        Assert.Contains("sound: popong_cherry_barb", Lobby.Do("click PoPongButton", "wait 2"));
    }
}
