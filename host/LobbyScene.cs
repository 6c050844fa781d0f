// The Lobby scene, as the game's scene file and inspector would hold it: the objects the lobby code
// finds by name, three rooms with the cell grid, a pooled prefab per catalogue piece, the shop with
// its brand pages and cards, the inventory and edit panels, options, links and purchase buttons,
// each button wired to the handler the code offers.
using System;
using EZObjectPools;
using Lean.Touch;
using UnityEngine;
using static SceneKit;

public static class LobbyScene
{
    /// <summary>
    /// Also sizes the per-room bools in Common's saved settings.
    /// </summary>
    public const int RoomCount = 3;
    /// <summary>
    /// Rooms stand 14 units apart on x, at 0, 14 and 28.
    /// </summary>
    const float RoomSpacing = 14f;
    // Billing product indexes.
    const int IapNoAds = 0, IapGamePack = 1, IapPrincessPack = 2, IapGold = 3, IapCoinPack = 6, IapDeveloperDesk = 7;

    public static void Build()
    {
        // Builds the shared objects first, with the "option" word that the options title's
        // Translator looks up.
        GameObject ui = Common.Build(new LanguageManager.Word
        {
            id = "option",
            str = new[] { new LanguageManager.Translated { lang = SystemLanguage.English, str = "OPTIONS" },
                          new LanguageManager.Translated { lang = SystemLanguage.Korean, str = "옵션" } }
        });
        // Loading throws if the catalogue rows are out of order, before any lobby object exists.
        FunitureModel[] catalogue = FurnitureCatalogue.Load();

        LobbyModeEvent modes = Make<LobbyModeEvent>("@LobbyModeEvent");
        Make<CellManager>("@CellManager");
        // Sprites are in catalogue order, and Load ties that order to the enum, so entry i is the
        // sprite for FunitureId value i.
        Make<SpriteDictionary>("@SpriteDictionary", null, d => d.sprites = Array.ConvertAll(catalogue, m => Pic(m.spriteName)));
        FunitureInfos infos = Make<FunitureInfos>("@FunitureInfos", null, f => f.infos = catalogue);
        // The loader's save-status event is forwarded to FunitureInfos.
        Make<SaveAndLoader>("@SaveAndLoader", null, s => s.onFunitureSaveStatusChange.AddListener(infos.onFunitureSaveStatusChange));
        Make<MemberShip>("MemberShip", null, m => m.discountRates = new[] { 0.1f, 0.2f, 0.3f });
        Inventory inventory = Make<Inventory>("@Inventory");
        Make<FunitureFactory>("@FunitureFactory");
        GameObject prefabs = Obj("Prefabs");
        GameObject pools = Make<PoolContainer>("@PoolContainer").gameObject;
        // One pool per piece, named after its funitureName and holding one instance of the prefab
        // built below under "Prefabs".
        foreach (FunitureModel m in catalogue) Pool(m.funitureName, pools, FurniturePrefab(m, prefabs), 1);

        // Camera, rooms and the cell grid.
        GameObject cam = Camera.main.gameObject;
        // The camera starts at y -3, level with each room's 12x12 PressArea and AntiTouch boxes.
        cam.transform.position = new Vector3(0, -3, -10);
        Add<LeanCameraMoveSmooth>(cam);
        // A zoom of 6.4 matches the orthographic size Common sets.
        Add<LeanCameraZoomSmooth>(cam, z => z.Zoom = 6.4f);
        Add<CameraMove>(cam);
        Add<TweenPosition>(cam, t => t.enabled = false);
        CameraZoomMoveModeSwitcher cameraSwitcher = Add<CameraZoomMoveModeSwitcher>(cam);
        Add<BGChanger>(cam);
        Make<LeanTouch>("LeanTouch");

        GameObject cellPrefab = Obj("Cell", prefabs, 0, 0, false);
        cellPrefab.tag = "Cell";
        // Cells are tagged "Cell" and get a 0.9 x 0.45 box.
        Box(cellPrefab, 0.9f, 0.45f, null, true);
        Add<Cell>(cellPrefab, c =>
        {
            // The mark renderer starts off; landableMark and unlandableMark are the two sprites it
            // can show.
            c.mark = Add<SpriteRenderer>(cellPrefab, r => r.enabled = false);
            c.landableMark = Pic("cell_landable");
            c.unlandableMark = Pic("cell_unlandable");
        });
        GameObject roomsGo = Obj("Rooms");
        GameObject grid = Obj("CellGenerator", roomsGo, 0, -0.2f);
        // The grid sits 0.2 below the rooms, and its cells start from an origin at y -2.8.
        CellGenerator cells = Add<CellGenerator>(grid, g => { g.cellPrefab = cellPrefab; g.origin = new Vector3(0, -2.8f, 0); });
        // Off the grid all round; the cells lie within x -5.45..5.45, y -2.575..-8.025 of the grid.
        Boundary(grid, -16f, -5.3f, 20.8f, 30f);
        // Taking w and h as full sizes, the side boxes reach x ±5.6 to ±26.4 and the top and
        // bottom boxes cover y -2.4..7.6 and -18.2..-8.2, leaving gaps of 0.15 to 0.175 around the
        // cells.
        Boundary(grid, 16f, -5.3f, 20.8f, 30f);
        Boundary(grid, 0f, 2.6f, 11.2f, 10f);
        Boundary(grid, 0f, -13.2f, 11.2f, 10f);
        // The edit focus mask starts inactive and is handed to Rooms.
        GameObject focusMask = Obj("EditFocusMask", roomsGo, 0, 0, false);
        Room[] rooms = new Room[RoomCount];
        for (int i = 0; i < RoomCount; i++)
        {
            // The loop variable i is shared by every pass, so id and room are copied per pass to
            // give each closure its own value.
            int id = i;
            GameObject roomGo = Obj("Room" + i, roomsGo, i * RoomSpacing, 0);
            GameObject antiTouch = Obj("AntiTouch", roomGo, 0, -3, false);
            antiTouch.transform.localPosition = new Vector3(0, -3, -20); // in front of every piece, so it takes their taps
            Box(antiTouch, 12, 12, null, true);
            Add<LeanSelectable>(antiTouch);
            rooms[i] = Add<Room>(roomGo, r => { r.id = id; r.antiTouch = antiTouch; });
            // The PressArea covers the same 12x12 square as AntiTouch; selecting it passes the
            // room to its RoomSelector.
            GameObject pressArea = Obj("PressArea", roomGo, 0, -3);
            Box(pressArea, 12, 12, null, true);
            LeanSelectable selectable = Add<LeanSelectable>(pressArea);
            Room room = rooms[i];
            selectable.OnSelect.AddListener(Add<RoomSelector>(pressArea, s => s.room = room).onSelect);
        }
        // Rooms holds all three rooms together with the shared cell grid and focus mask.
        Rooms roomList = Add<Rooms>(roomsGo, r => { r.rooms = rooms; r.cellGenerator = cells; r.editFocusMask = focusMask; });

        GameObject press = Obj("LeanPressSelect");
        Add<LeanPressSelect>(press);
        Add<PressModeSwitcher>(press);
        GameObject tap = Obj("LeanTapSelect");
        Add<LeanTapSelect>(tap);
        Add<EditEventHandler>(tap);
        // The editor places pieces on the same cell grid that Rooms uses.
        FunitureEditor editor = Add<FunitureEditor>(tap, e => e.cellGenerator = cells);

        // The lobby's screen.
        WindowManager windows = Make<WindowManager>("@WindowManager");
        GoPopongScene goPopong = Make<GoPopongScene>("@GoPopongScene");
        EventSender shopEvent = Make<EventSender>("@ShopUIEvent");
        GameObject lobby = Obj("Lobby", ui);
        UILabel coins = Label("Coin", lobby, "0");
        // Shows the long "coin" pref in the Coin label.
        Add<SyncPrefData>(lobby, s => { s.displayer = new[] { coins }; s.dataType = PrefToLabel.DataType.Long; s.prefName = "coin"; });
        Add<NoAdsUI>(lobby, n => { n.afterBuyDeltaY = -100; n.target = new[] { coins.transform }; });
        // EditButton toggles the lobby mode, and a second delegate, wired after it, tells the
        // camera switcher as well.
        UIButton edit = Button("EditButton", lobby, modes, "toggleEditMode");
        Wire(edit.onClick, cameraSwitcher, "onGoEditModeByToggleButton");
        // Opening the shop also tells the mode handler that a window opened; the shop's Close
        // button sends the matching hide and onWindowHide.
        UIButton shop = Button("ShopButton", lobby, windows, "show", WindowManager.STORE);
        Wire(shop.onClick, modes, "onWindowShow");
        Button("PoPongButton", lobby, goPopong, "onClick");

        GameObject heartGo = Obj("HeartButton", lobby);
        UISprite icon = Sprite("Icon", heartGo, "ui_heart");
        // The heart icon scales from 1.2 down to 1 over 0.2 s.
        Scale(icon.gameObject, new Vector3(1.2f, 1.2f, 1), Vector3.one, 0.2f);
        GameObject cameraButton = Obj("CameraButton", lobby);
        GameObject instaButton = Obj("InstaButton", lobby);
        Button(instaButton, Add<InstaTagLinker>(instaButton), "goInstgramTag");
        HeartButton heart = Add<HeartButton>(heartGo, h =>
        {
            h.iconUISprite = icon;
            // The camera and Insta buttons slide up 120 and 240 from the heart, so they stack
            // above it.
            h.cameraButtonTweenReseter = Reseter<TweenReseter>(cameraButton, Slide(cameraButton, Vector3.zero, new Vector3(0, 120, 0), 0.3f));
            h.instaButtonTweenReseter = Reseter<TweenReseter>(instaButton, Slide(instaButton, Vector3.zero, new Vector3(0, 240, 0), 0.3f));
        });
        Button(heartGo, heart, "onClick");

        // The room picker starts inactive and has buttons only for rooms 1 and 2, each passing its
        // index to openRoom; Room0 is the room whose saved bool starts true.
        GameObject roomSelect = Obj("RoomSelectUI", ui, 0, 0, false);
        Add<LabelColorByLobbyMode>(Label("ChooseRoom", roomSelect, "Choose a room to decorate").gameObject);
        for (int i = 1; i < RoomCount; i++) Button("AddRoom" + i, roomSelect, roomList, "openRoom", i);
        Add<RoomUISwitcher>(lobby, r => r.ui = new[] { roomSelect });

        // The inventory and the edit panels.
        GameObject inventoryGo = Obj("InventoryPanel", ui);
        GameObject inventoryList = Obj("Inventory", inventoryGo, 0, 0, false);
        GameObject itemPrefab = Obj("Item", prefabs, 0, 0, false);
        Add<UIButton>(itemPrefab);
        Label("Name", itemPrefab);
        // Hidden until something is being placed.
        UILabel placing = Label("Placing", inventoryList);
        placing.gameObject.SetActive(false);
        inventory.shower = Add<InventoryShower>(inventoryGo, s =>
        {
            s.panel = inventoryList;
            s.grid = Obj("Items", inventoryList).transform;
            s.itemPrefab = itemPrefab;
            s.showCase = placing;
        });
        // Button names are lower-cased into the editor's method names, e.g. "Rotate" calls rotate;
        // only the floor panel has Rotate.
        EditPanel<FloorEditorButtonShower>("FloorFunitureEditPanel", ui, editor, "Rotate", "Done", "Erase", "Undo");
        EditPanel<OtherEditorButtonShower>("OtherFunitureEditPanel", ui, editor, "Done", "Erase", "Undo");

        // Options, links and the rate dialog.
        GameObject rateGo = Obj("RateDialog", ui);
        GameObject rateContent = Obj("Content", rateGo, 0, 0, false);
        RateDialog rate = Add<RateDialog>(rateGo, r => r.content = rateContent);
        // The rate dialog's content scales from 0 to full size over 0.3 s.
        Reseter<TweenReseter>(rateGo, Scale(rateContent, Vector3.zero, Vector3.one, 0.3f));
        Button("GoRate", rateContent, rate, "goToRate");
        Button("Later", rateContent, rate, "cancelGame");

        GameObject options = Obj("Options", ui);
        GameObject optionGroup = Obj("Group", options, 0, 0, false);
        OptionTweenReseter optionAnim = Reseter<OptionTweenReseter>(optionGroup, Scale(optionGroup, Vector3.zero, Vector3.one, 0.3f));
        OptionShower optionShower = Add<OptionShower>(options, o => { o.optionGroup = optionGroup; o.optionGroupAnim = optionAnim; });
        Button("OptionButton", options, optionShower, "toggle");
        Add<Translator>(Label("Title", optionGroup).gameObject, t => t.wordId = "option");
        // true gives the music toggle its ui_bgm sprites, false gives the effects toggle its
        // ui_effect sprites.
        SoundButton("BgmButton", optionGroup, true);
        SoundButton("EffectButton", optionGroup, false);
        Button("FacebookButton", optionGroup, Add<Seltenex.Facebook>(optionGroup), "onGoFacebookClick");
        Button("MoreGamesButton", optionGroup, Add<Seltenex.MoreGames>(optionGroup), "onMoreGamesClick");
        Button("RankButton", optionGroup, Add<LeaderBoarder>(optionGroup), "showLeaderBoard");
        // Uses the GlobalUI that Common built before this scene.
        Button("RateButton", optionGroup, Singleton<GlobalUI>.Instance, "showRateDialog");
        Button("RestoreButton", optionGroup, Add<RestoreButton>(optionGroup), "onClick");
        GameObject noAdsGo = Obj("NoAdsButton", optionGroup);
        GameObject noAdsLoading = Obj("Loading", noAdsGo, 0, 0, false);
        Label("Text", noAdsLoading, "...");
        // The no-ads purchase uses product 0 and shows the Loading child while it runs.
        Button(noAdsGo, Add<NoAds>(noAdsGo, n => { n.indexOfIap = IapNoAds; n.loading = noAdsLoading; }), "onNoAdsButtonClick");

        // The shop is built last, once catalogue, windows and modes exist, and becomes the store
        // window.
        windows.storeWindow = BuildShop(ui, infos, windows, modes, shopEvent, goPopong);
    }

    // A piece as its prefab: four rotations (one for a room or floor tile), each with its sprite, its
    // footprint region and floor and wall shadows; a small touch box at the piece's anchor.
    static GameObject FurniturePrefab(FunitureModel m, GameObject parent)
    {
        // Only FLOOR and SIDE pieces stand on cells and turn; rooms and floor tiles get one sprite
        // and empty region and wall-shadow arrays.
        bool onCells = m.type == FunitureType.FLOOR || m.type == FunitureType.SIDE;
        int turns = onCells ? 4 : 1;
        GameObject go = Obj(m.funitureName, parent, 0, 0, false);
        GameObject[] sprites = new GameObject[turns];
        GameObject[] regions = new GameObject[onCells ? 4 : 0];
        SpriteRenderer[] shadows = new SpriteRenderer[turns];
        SpriteRenderer[] wallShadows = new SpriteRenderer[onCells ? 4 : 0];
        for (int r = 0; r < turns; r++)
        {
            sprites[r] = Obj("Sprite" + r, go);
            // A piece on cells uses one sprite per turn, e.g. "cat_box_0" to "cat_box_3"; a room
            // uses just "basic_room".
            string name = m.spriteName + (onCells ? "_" + r : "");
            Add<SpriteRenderer>(sprites[r], s => s.sprite = Pic(name, onCells ? 50 : 1000, onCells ? 25 : 800));
            // Shadows start disabled.
            shadows[r] = Add<SpriteRenderer>(Obj("Shadow" + r, go), s => { s.sprite = Pic("shadow"); s.enabled = false; });
            if (!onCells) continue;
            regions[r] = Obj("Region" + r, go, 0, 0, false);
            wallShadows[r] = Add<SpriteRenderer>(Obj("WallShadow" + r, go), s => { s.sprite = Pic("wall_shadow"); s.enabled = false; });
        }
        BoxCollider2D box = Box(go, 1f, 0.5f, null, true);
        // A room is picked up by its back wall, a floor tile by its top edge.
        if (m.type == FunitureType.ROOM) box.offset = new Vector2(0, 2.5f);
        if (m.type == FunitureType.FLOOR_TILE) box.offset = new Vector2(0, 1.2f);
        Add<LeanSelectable>(go);
        Scale(go, Vector3.one, Vector3.one, 0.2f);
        // The projector gets four beam sprites, one per turn, played by ExtraPartFrameAnimation.
        if (m.funitureId == FunitureId.MOVIE_PROJECTOR_1)
        {
            GameObject beam = Obj("Beam", go);
            GameObject[] beams = new GameObject[4];
            for (int r = 0; r < 4; r++) { beams[r] = Obj("Beam" + r, beam); Add<SpriteRenderer>(beams[r], s => s.sprite = Pic("projector_beam_" + r)); }
            Add<ExtraPartFrameAnimation>(beam, a => a.extraSpriteRendererGo = beams);
        }
        // "2x1" gives (2, 1, 1), used as both size and scale region; rooms and floor tiles get
        // zero.
        Vector3 footprint = FurnitureCatalogue.Footprint(m);
        // The same setter fills either component, so Funiture and RoomFuniture must both have
        // these fields.
        Action<Funiture> set = f =>
        {
            f.brand = m.brand;
            f.funitureId = m.funitureId;
            f.funitureType = m.type;
            f.funitureName = m.funitureName;
            f.displayName = m.displayName;
            f.funitureSize = footprint;
            f.scaleRegion = footprint;
            f.furnitureSpriteGo = sprites;
            f.regions = regions;
            f.shadows = shadows;
            f.shadowsWall = wallShadows;
        };
        // Pieces on cells get Funiture; rooms and floor tiles get RoomFuniture.
        if (onCells) Add<Funiture>(go, set); else Add<RoomFuniture>(go, set);
        if (m.funitureId == FunitureId.X_MAS_TREE)
        {
            GameObject lights = Obj("Lights", go);
            Add<SpriteRenderer>(lights, s => s.sprite = Pic("x_mas_tree_lights"));
            // Runs after the Add above; the tree is a FLOOR piece, so the GetComponent finds its
            // Funiture.
            Add<FunitureAnimationOrderer>(lights, o => o.furniture = go.GetComponent<Funiture>());
        }
        return go;
    }

    static void Boundary(GameObject grid, float x, float y, float w, float h)
    {
        GameObject b = Obj("Boundary", grid, x, y);
        // The "Boundary" tag is what marks these boxes apart from the "Cell" ones.
        b.tag = "Boundary";
        Box(b, w, h, null, true);
    }

    static void EditPanel<T>(string name, GameObject ui, FunitureEditor editor, params string[] buttons) where T : EditorButtonShower
    {
        GameObject panel = Obj(name, ui);
        GameObject group = Obj("Buttons", panel);
        // Each button calls the editor method named by its lower-cased label.
        foreach (string b in buttons) Button(b, group, editor, b.ToLowerInvariant());
        Add<T>(panel, p => p.buttons = group);
    }

    static void SoundButton(string name, GameObject parent, bool isBgm)
    {
        GameObject go = Obj(name, parent);
        Button(go, Add<SoundOption>(go, o =>
        {
            o.isBgm = isBgm;
            o.icon = Add<UISprite>(go);
            o.onSprite = isBgm ? "ui_bgm_on" : "ui_effect_on";
            o.offSprite = isBgm ? "ui_bgm_off" : "ui_effect_off";
        }), "toggle");
    }

    // The shop window: the brand logos, whose centred one picks the page of furniture cards, and the
    // offers (packs, memberships, coins, a free piece).
    static GameObject BuildShop(GameObject ui, FunitureInfos infos, WindowManager windows, LobbyModeEvent modes, EventSender shopEvent, GoPopongScene goPopong)
    {
        GameObject shopGo = Obj("ShopWindow", ui, 0, 0, false);
        UIButton close = Button("Close", shopGo, windows, "hide", WindowManager.STORE);
        Wire(close.onClick, modes, "onWindowHide");

        // One page per Brand entry; page i holds Brand value i-1, so page 0 is the brand with
        // value -1.
        int pages = TanUtil.GetEnumEntries<Brand>();
        GameObject logosGo = Obj("Logos", shopGo);
        GameObject logoGrid = Obj("Grid", logosGo);
        ScrollViewCenterItemEvent center = Add<ScrollViewCenterItemEvent>(logosGo, c => c.grid = logoGrid.transform);
        UISprite[] logos = new UISprite[pages];
        UISprite[] dots = new UISprite[pages];
        GameObject[] brandPages = new GameObject[pages];
        GameObject navigation = Obj("Navigation", shopGo);
        GameObject list = Obj("FunitureList", shopGo);
        for (int i = 0; i < pages; i++)
        {
            Brand brand = (Brand)(i - 1);
            // Each logo is named by its brand's number, e.g. "-1" for page 0.
            logos[i] = Sprite(((int)brand).ToString(), logoGrid, infos.getBrandUISpriteName(brand));
            // Clicking a logo centres it, and the centred logo picks the page.
            Button(logos[i].gameObject, center, "centerOn", logos[i].gameObject);
            dots[i] = Sprite("Dot" + i, navigation, "ui_dot");
            brandPages[i] = Obj("Page_" + brand, list, 0, 0, false);
        }
        LogoNavigator navigator = Add<LogoNavigator>(logosGo, l => l.logos = logos);
        GameObject brandLogo = Obj("BrandLogo", shopGo);
        BrandLogoButtonEventHandler brandHandler = Add<BrandLogoButtonEventHandler>(brandLogo, b =>
        {
            b.logo = Add<UISprite>(brandLogo);
            b.brandName = Label("Name", brandLogo);
            b.goPopongScene = goPopong;
        });
        Button(brandLogo, brandHandler, "onClick");
        GameObject generalBG = Obj("GeneralBG", shopGo, 0, 0, false);
        UIScrollView scrollView = Add<UIScrollView>(list);
        Add<Shop>(shopGo, s =>
        {
            s.logoNavigator = navigator;
            s.navigations = dots;
            s.brand = brandPages;
            s.switchAnimFunitureList = Slide(list, new Vector3(0, -50, 0), Vector3.zero, 0.3f);
            s.generalSwitchAnimBG = Slide(generalBG, new Vector3(0, -50, 0), Vector3.zero, 0.3f);
            s.funitureListUIScrollView = scrollView;
            s.scrollViewCenterItemEvent = center;
            s.brandLogoButton = brandHandler;
            s.generalFurnitureBG = generalBG;
        });

        foreach (FunitureModel m in infos.infos)
        {
            // The same +1 turns a brand into its page; rows priced 0 get no card.
            if (m.price > 0) Card(brandPages[(int)m.brand + 1], m, shopEvent);
        }

        // Offers on the general page.
        GameObject general = brandPages[0];
        GameObject packsGo = Obj("Packs", general);
        GameObject gamePack = Obj("GamePack", packsGo);
        IapButton(gamePack, IapGamePack, Add<GamePackRewarder>(gamePack).onPurchaseResult);
        GameObject princessPack = Obj("PrincessPack", packsGo);
        IapButton(princessPack, IapPrincessPack, Add<PrincessPackRewarder>(princessPack).onPurchaseResult);
        FurniturePackage package = Add<FurniturePackage>(packsGo, p => p.packs = new[] { gamePack, princessPack });
        Add<TimeCountDown>(Label("PackTimer", packsGo).gameObject, t =>
        {
            t.counterType = COUNTER_TYPE.HMS;
            t.id = "pack";
            t.display = t.GetComponent<UILabel>();
            // The pack timer runs 4 hours (14400 s), then refreshes the package.
            t.timeSec = 4 * 3600;
            t.onMeetZero = new EventDelegate(package, "refresh");
        });
        Restorerer restorerer = Add<Restorerer>(general);
        // The three memberships use products 3, 4 and 5, between IapGold and IapCoinPack.
        IapButton(Obj("BuyGold", general), IapGold, restorerer.onRestoreGoldMembership);
        IapButton(Obj("BuyPlatinum", general), IapGold + 1, restorerer.onRestorePlatinumMembership);
        IapButton(Obj("BuyDiamond", general), IapGold + 2, restorerer.onRestoreDiamondMembership);
        IapManager store = Singleton<IapManager>.Instance;
        // Restore handlers exist only for no-ads and the three memberships; the packs and coins
        // have none.
        store.setRestoreHandler(IapNoAds, restorerer.onRestoreNoAds);
        store.setRestoreHandler(IapGold, restorerer.onRestoreGoldMembership);
        store.setRestoreHandler(IapGold + 1, restorerer.onRestorePlatinumMembership);
        store.setRestoreHandler(IapGold + 2, restorerer.onRestoreDiamondMembership);
        GameObject coinPack = Obj("CoinPack", general);
        GameObject coinLoading = Obj("Loading", coinPack, 0, 0, false);
        Label("Text", coinLoading, "...");
        Button(coinPack, Add<InAppPackageConsumablePurchaser>(coinPack, c =>
        {
            c.index = IapCoinPack;
            // Each coin pack adds 10000 to the "coin" pref.
            c.package = new[] { new InAppPackageConsumablePurchaser.InAppItem { prefName = "coin", add = 10000 } };
            c.loading = coinLoading;
            c.updateUISender = shopEvent;
        }), "buy");
        // FreeGift hands out a CAT_BOX.
        Button("FreeGift", general, Add<FurnitureRewarder>(general, r => { r.id = FunitureId.CAT_BOX; r.shopUIEventSender = shopEvent; }), "reward");

        GameObject userRoom = Obj("UserRoom", shopGo);
        Add<RandomUserRoom>(userRoom, r =>
        {
            // Eight sample rooms; each name gives its room sprite, profile sprite and "@" user id.
            string[] users = { "mina", "jun", "sora", "leo", "hana", "yuri", "dev", "kai" };
            r.randomRoom = Array.ConvertAll(users, u => new UserRoom { roomSprite = "user_room_" + u, profileSprite = "profile_" + u, userId = "@" + u });
            r.roomSprite = Sprite("Room", userRoom);
            r.profileSprite = Sprite("Profile", userRoom);
            r.userIdLabel = Label("UserId", userRoom);
            r.roomShadowSprite1 = Sprite("Shadow1", userRoom, "ui_room_shadow").gameObject;
            r.roomShadowSprite2 = Sprite("Shadow2", userRoom, "ui_room_shadow").gameObject;
        });
        // Last on each page, so its cards listen before the refresh that showing the page sends.
        foreach (GameObject page in brandPages)
            Add<LifeCycleEventTrigger>(Obj("Refresh", page), l =>
            {
                // Every page, the general one included, sends the shop event each time it is
                // enabled.
                l.eventType = LifeCycleEvent.ENABLE;
                l.callBacks = new[] { new EventDelegate(shopEvent, "sendEvent") };
            });
        return shopGo;
    }

    static void Card(GameObject page, FunitureModel m, EventSender shopEvent)
    {
        // Cards go only to pieces priced above 0.
        GameObject card = Obj("Card_" + m.funitureName, page);
        UILabel skill = Label("Skill", card);
        UISprite skillStatus = Sprite("SkillStatus", card);
        GameObject buy = Obj("Buy", card);
        FuniturePurchaser purchaser = Add<FuniturePurchaser>(buy, p =>
        {
            p.priceLabel = Label("Price", buy);
            p.skillDes = skill;
            p.skillStatus = skillStatus;
            p.shopUIEventSender = shopEvent;
        });
        Add<UISprite>(buy, s => s.spriteName = "ui_btn_buy");
        Button(buy, purchaser, "onTryBuy");
        // The developer desk can also be bought with money, as product 7 at 1.99.
        if (m.funitureId == FunitureId.DEVELOPER_DESK)
        {
            purchaser.iapCode = "developer_desk";
            purchaser.iapPrice = 1.99;
            IapButton(Obj("BuyWithMoney", card), IapDeveloperDesk, purchaser.buyByInAppResult);
        }
        // The binder shares the skill label and status sprite with the purchaser.
        Add<FunitureInfoBinder>(card, b =>
        {
            b.id = m.funitureId;
            b.thumbnail = Add<UI2DSprite>(Obj("Thumbnail", card));
            b.displayName = Label("Name", card);
            b.skill = skill;
            b.skillStatus = skillStatus;
            b.size = Label("Size", card);
            b.purchaser = purchaser;
            b.uiEventSender = shopEvent;
        });
    }

    // A real-money button: Tan's purchaser buys the product and passes the answer on.
    static void IapButton(GameObject go, int product, UnityEngine.Events.UnityAction<bool> onResult)
    {
        Tan.IAP.InAppPurchaser iap = Add<Tan.IAP.InAppPurchaser>(go, p => p.iapIndex = product);
        // The result listener is added before the click is wired, so a purchase always reports to
        // it.
        iap.onPurchaseResult.AddListener(onResult);
        Button(go, iap, "buy");
    }
}
