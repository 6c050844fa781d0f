// The PoPong scene, as the engine's scene file and inspector would hold it: the objects the code finds
// by name, the block prefabs and effect pools under the names it asks for, the stage design per brand,
// and the windows with their buttons wired to the handlers the code offers.
using System;
using System.Reflection;
using EZObjectPools;
using UnityEngine;
using static SceneKit;

public static class PoPongScene
{
    // PoPong's stage brands: every Brand but UNBRANDED and HELLO_WORLD (PoPongGameManager.numOfBrand).
    static readonly int BrandCount = TanUtil.GetEnumEntries<Brand>() - 2;
    /// <summary>
    /// Each brand's StageBlock gets this many LevelBlock entries, each holding one sprite per block
    /// kind.
    /// </summary>
    const int LevelSets = 3;
    /// <summary>
    /// Each entry is pooled under its own name, four copies with a 0.5 s life. Block.explode asks
    /// the pool container for "Effect_Explosion" by name, so that entry has to match.
    /// </summary>
    static readonly string[] Effects = { "Effect_Targeting", "Effect_Explosion", "Effect_Explosion_Star", "Effect_Explosion_Wrong_Input" };
    // The explosion lines, whose sprite the code stretches over the cells they cross.
    static readonly string[] Lines = { "Effect_Explosion_Line_Horizontal", "Effect_Explosion_Line_Vertical" };

    /// <summary>
    /// The GameObject from Common.Build is the parent of the HUD, the windows and the score popup
    /// pool.
    /// </summary>
    public static void Build()
    {
        GameObject ui = Common.Build();
        // The layer must exist before Box assigns it by name to the block prefabs further down.
        Engine.AddLayer("Block");
        // Taps on a UI collider stay off the board (TouchUIChecker).
        Add<UICamera>(Camera.main.gameObject, c => c.eventReceiverMask = LayerMask.GetMask("UI"));

        // One array serves two uses: FunitureInfos keeps it, and the passive skill loop later
        // reads each entry's passiveBonus from it.
        FunitureModel[] catalogue = FurnitureCatalogue.Load();
        Make<FunitureInfos>("@FunitureInfos", null, f => f.infos = catalogue);
        GameManager gameManager = Make<GameManager>("@GameManager");
        Lean.Touch.LeanTouch leanTouch = Make<Lean.Touch.LeanTouch>("LeanTouch");
        // This is the parent of every template and is made inactive, so the templates stay off the
        // board and their components' Awake does not run on them.
        GameObject prefabs = Obj("Prefabs", null, 0, 0, false);

        // ---- HUD
        UILabel scoreLabel = Label("ScoreLabel", ui, "0", -4, 9);
        UISprite coinSprite = Sprite("CoinSprite", ui, "ui_coin", 0, 9);
        UILabel coinLabel = Label("CoinLabel", ui, "0", 1, 9);
        UILabel brandBonusLabel = Label("BrandBonusLabel", ui, "", 0, 8.3f);
        UISprite pauseButton = Sprite("PauseButton", ui, "ui_pause", 5.2f, 8.6f);
        // The pause button gets a collider on the UI layer, the only layer in the UICamera's event
        // mask.
        Box(pauseButton.gameObject, 1, 1, "UI");
        // Both arrays are indexed by (int)SKillType, so their size of three has to cover every
        // SKillType value the loop below visits.
        UISprite[] skillIcons = new UISprite[3];
        UILabel[] skillLevels = new UILabel[3];
        foreach (SKillType t in Enum.GetValues(typeof(SKillType)))
        {
            // Icons sit two units apart starting at -4: value 0 at x = -4, 1 at -2, 2 at 0.
            skillIcons[(int)t] = Sprite("SkillIcon_" + t, ui, "ui_skill_" + t.ToString().ToLowerInvariant(), -4 + 2 * (int)t, -8.6f);
            // The level label is a child of its icon, so it moves with it.
            skillLevels[(int)t] = Label("SkillLevel_" + t, skillIcons[(int)t].gameObject, "Lv. 0");
        }

        // ---- score and coins
        GameObject resultWindow = Obj("ResultWindow", ui, 0, 0, false);
        PoPongResultColloector collector = Make<PoPongResultColloector>("@ResultCollector", null, c =>
        {
            c.coinLabel = coinLabel;
            // The one score entry feeds two labels, the HUD score and the score in the result
            // window, which is still inactive.
            c.scores = new[] { new ResultCollector.ScoreData { id = "popong_score", syncLabel = new[] { scoreLabel, Label("ResultScore", resultWindow, "0") } } };
        });

        // ---- pools
        GameObject container = Make<PoolContainer>("@PoolContainer").gameObject;
        // Index and typeId agree: prefab Block3 has typeId 3. The same array goes to
        // BlockGenerator.blockName, and each pool is named after its prefab.
        string[] blockNames = new string[BlockGenerator.BLOCK_VARIATION_NUM];
        for (int kind = 0; kind < blockNames.Length; kind++)
        {
            blockNames[kind] = "Block" + kind;
            GameObject block = Obj(blockNames[kind], prefabs);
            block.AddComponent<SpriteRenderer>();
            // The block's 1.3 by 1.3 collider goes on the Block layer.
            Box(block, 1.3f, 1.3f, "Block");
            // The marks are made in this order and named after the skill classes, because
            // Block.SkillType turns on only the mark whose name equals the skill type's Name.
            GameObject[] marks = { Mark(block, typeof(Explosion)), Mark(block, typeof(SameColorPop)), Mark(block, typeof(TimePause)) };
            int k = kind;
            Add<Block>(block, b => { b.typeId = k; b.skillMarks = marks; });
            // Each block kind gets 12 pooled copies, and Pool sets AutoResize on every pool.
            Pool(blockNames[kind], container, block, 12);
        }
        foreach (string name in Effects)
            Pool(name, container, Effect(name, prefabs, 0.5f), 4);
        foreach (string name in Lines)
        {
            GameObject line = Effect(name, prefabs, 0.5f);
            // Sliced draw mode lets the renderer's size stretch the sprite over the crossed cells
            // without scaling its borders.
            Add<SpriteRenderer>(line, r => { r.sprite = Pic(name.ToLowerInvariant()); r.drawMode = SpriteDrawMode.Sliced; });
            Pool(name, container, line, 4);
        }
        GameObject scoreText = Obj("ScorePopup", prefabs);
        Add<UILabel>(scoreText);
        Add<ScoreLabel>(scoreText);
        // The score popup turns itself off 0.8 s after it is shown.
        Add<SelfDeactivater>(scoreText, d => d.after = 0.8f);
        // This pool sits under the UI root rather than the pool container. The player, Explosion
        // and SameColorPop all receive it.
        EZObjectPool scorePool = Pool("ScorePopupPool", ui, scoreText, 4);
        EZObjectPool circleClickPool = Pool("CircleClickPool", container, Effect("Effect_CircleClick", prefabs, 0.4f), 4);
        // The template is made with Obj rather than Effect, so it gets no SelfDeactivater.
        EZObjectPool circlePool = Pool("CirclePool", container, Obj("Effect_TimePauseCircle", prefabs), 4);

        // ---- stage design per brand
        Make<PopongLevelDesign>("@LevelDesign", null, d => SetField(d, "stageFactor", Array.ConvertAll(new int[BrandCount], b => new StageFactor
        {
            startPopScore = 10,
            increasementPerNext = 5,
            speedPeriodStart = 3.0f,
            speedPeriodDeltaPerNext = 0.3f,
            speedPeriodStartMin = 1.5f,
            speedDeltaPeriodByCounter = 0.2f,
            speedDeltaPeriodByWrongInput = 0.3f,
            speedPeriodMin = 0.8f,
        })));
        // Both arrays are indexed by brand value 0 to BrandCount-1, matching the level design
        // array above.
        StageBlock[] stageBlocks = new StageBlock[BrandCount];
        AudioClip[] bgms = new AudioClip[BrandCount];
        for (int b = 0; b < BrandCount; b++)
        {
            // The lowercased brand name builds asset names. For brand b, level 1, kind 2 the
            // sprite is "<brand>_1_2", and the clip is "popong_<brand>".
            string brand = ((Brand)b).ToString().ToLowerInvariant();
            bgms[b] = Clip("popong_" + brand);
            stageBlocks[b] = new StageBlock { levelBlocks = new StageBlock.LevelBlock[LevelSets] };
            for (int level = 0; level < LevelSets; level++)
            {
                Sprite[] sprites = new Sprite[BlockGenerator.BLOCK_VARIATION_NUM];
                for (int kind = 0; kind < sprites.Length; kind++) sprites[kind] = Pic(brand + "_" + level + "_" + kind);
                stageBlocks[b].levelBlocks[level] = new StageBlock.LevelBlock { sprites = sprites };
            }
        }

        // ---- the game's objects found by name
        SkillSlot slot = Make<SkillSlot>("SkillSlot");
        // Every skill object is parented to this GameObject, which Block finds by the name
        // "SkillSlot".
        GameObject skillSlot = slot.gameObject;
        GameObject speedGo = Obj("PoPongSpeed", ui, 0, 7.6f);
        UILabel speedLabel = Label("SpeedLabel", speedGo, "");
        // Two disabled tweens are added. The first slides the speed label in from y 10 to 7.6 and
        // the second slides it back out; neither runs until enabled.
        Slide(speedGo, new Vector3(0, 10f), new Vector3(0, 7.6f), 0.3f);
        Slide(speedGo, new Vector3(0, 7.6f), new Vector3(0, 10f), 0.3f);
        PoPongSpeed speed = Add<PoPongSpeed>(speedGo, s => s.speedLabel = speedLabel);

        PoPongPlayer player = Make<PoPongPlayer>("@PoPongPlayer", null, p => p.scoreAnimPool = scorePool);
        PopongBgmPlayer bgmPlayer = Make<PopongBgmPlayer>("@BgmPlayer", null, p => p.bgms = bgms);
        // This object must be named "@BlockGenerator", because BlockActiveSkill looks it up by
        // that name.
        Make<BlockGenerator>("@BlockGenerator", null, g =>
        {
            g.stageBlockSprites = stageBlocks;
            g.blockName = blockNames;
            g.skillSlot = slot;
            g.popongPlayer = player;
        });
        // PoPongLine gets four sliced "line" children, one per side, each with its own
        // LineAnimation.
        GameObject lines = Make<PoPongLine>("PoPongLine").gameObject;
        foreach (string side in new[] { "LeftLine", "RightLine", "UpLine", "DownLine" })
        {
            GameObject line = Obj(side, lines);
            Add<SpriteRenderer>(line, r => { r.sprite = Pic("line"); r.drawMode = SpriteDrawMode.Sliced; });
            Add<LineAnimation>(line);
        }
        Make<TouchEffector>("TouchEffector");
        Make<TouchUIChecker>("TouchHooker");
        // Block.Awake finds this object by the name "BlockRemover". It must share the collector,
        // because Block.onRemoveFromCell calls its earnScore for blocks popped by skills.
        Make<BlockRemover>("BlockRemover", null, r => r.resultCollector = collector);
        Make<SameColorPopEffect>("UISameColorPopEffect", ui, e => e.circleClickEffectPool = circleClickPool);
        Make<ExplosionEffector>("ExplosionEffector");

        // ---- time pause effect: icon animation, then a count bar over the pause
        GameObject timePauseIcon = Obj("TimePauseIcon", ui, 0, 2, false);
        // The icon's tween scales from zero to one in 0.5 s and is enabled, but its object starts
        // inactive, so the animation plays when the icon is shown.
        TweenScale iconAnim = Scale(timePauseIcon, Vector3.zero, Vector3.one, 0.5f, true);
        Add<TweenReset>(timePauseIcon);
        UISprite countBar = Sprite("TimePauseCountBar", ui, "ui_count_bar", 0, 7.9f);
        // The count bar stays hidden until the time pause effect uses it.
        countBar.gameObject.SetActive(false);
        TimePauseEffect timePauseEffect = Make<TimePauseEffect>("TimePauseEffect", ui, e =>
        {
            e.countBar = countBar; e.pauseButton = pauseButton; e.scoreLabel = scoreLabel; e.coinSprite = coinSprite; e.coinLabel = coinLabel;
            e.circleEffectPool = circlePool; e.circleClickEffectPool = circleClickPool; e.timePauseIcon = timePauseIcon;
        });
        // The icon tween's onFinished calls onTimePauseIconAnimEnd on the effect by method name.
        // Renaming that method would break this link without any error at build time.
        Wire(iconAnim.onFinished, timePauseEffect, "onTimePauseIconAnimEnd");

        // ---- skills: active ones ride on blocks, passive ones add each owned furniture's bonus
        Explosion explosion = Make<Explosion>("Explosion", skillSlot, s => { s.scoreAnimPool = scorePool; s.triggerProb = 10; });
        SameColorPop sameColorPop = Make<SameColorPop>("SameColorPop", skillSlot, s => { s.scoreAnimPool = scorePool; s.triggerProb = 10; });
        TimePause timePause = Make<TimePause>("TimePause", skillSlot, s => { s.basePauseTime = 3; s.pauseTimePerLevel = 1; s.timePauseEffect = timePauseEffect; s.triggerProb = 10; });
        // When the pause effect ends it calls TimePause.stop. This listener can only be added
        // after both objects exist.
        timePauseEffect.onEffectEnd.AddListener(timePause.stop);
        // A passive bonus object is made only for furniture with a positive passiveBonus, and it
        // is named after that furniture's id.
        foreach (FunitureModel info in catalogue)
            if (info.passiveBonus > 0)
                Make<PopScoreAddPassive>("Passive_" + info.funitureId, skillSlot, p => p.funiture = info.funitureId);
        // There is one LevelBinder per skill type, and all of them share the same icon and label
        // arrays.
        foreach (SKillType t in Enum.GetValues(typeof(SKillType)))
            Make<LevelBinder>("LevelBinder_" + t, ui, l =>
            {
                l.skillType = t; l.iconSprites = skillIcons; l.levelLabels = skillLevels;
                l.timePause = timePause; l.explosion = explosion; l.sameColorPop = sameColorPop;
            });

        // ---- windows
        WindowManager windows = Make<WindowManager>("@WindowManager");
        GameObject tutorial = Obj("TutorialWindow", ui, 0, 0, false);
        PoPongTutorial tutorialDone = Make<PoPongTutorial>("@Tutorial", null, t => { t.leanTouch = leanTouch; t.windowManager = windows; });
        UIButton doneButton = Button("TutorialDoneButton", tutorial, gameManager, "onDoneTutorial");
        // Button already wired gameManager.onDoneTutorial, and this second delegate is appended
        // after it on the same onClick list.
        Wire(doneButton.onClick, tutorialDone, "onDone");

        GameObject pauseWindow = Obj("PauseWindow", ui, 0, 0, false);
        // A time scale of 0 is set for this dialog, while the next stage dialog below uses 1.
        DialogManager pauseDialog = Add<DialogManager>(pauseWindow, d => d.pauseTimeScale = 0);
        // Showing the pause window calls the dialog's show method through InvokeOnEnable.
        Add<InvokeOnEnable>(pauseWindow, i => i.onInvoke.AddListener(pauseDialog.show));
        Button("ResumeButton", pauseWindow, pauseDialog, "hide");
        SceneMover toLobby = Make<SceneMover>("@ToLobby", null, m => m.target = "Lobby");
        // The home button first hides the pause dialog and then calls the lobby mover, in the
        // order the delegates were added.
        Wire(Button("PauseHomeButton", pauseWindow, pauseDialog, "hide").onClick, toLobby, "move");
        Pause pause = Make<Pause>("@Pause", null, p => p.window = pauseWindow);
        // The existing HUD pause sprite becomes the button, and its collider was added earlier
        // with Box.
        Button(pauseButton.gameObject, pause, "pause");

        GameObject chanceDialog = Obj("OneMoreChanceDialog", ui, 0, 0, false);
        PopongOneMoreChance chance = Make<PopongOneMoreChance>("OneMoreChance", null, c => c.dialog = chanceDialog);
        Button("AcceptButton", chanceDialog, chance, "giveChance");
        Button("RefuseButton", chanceDialog, chance, "refuseChance");

        UILabel bestScore = Label("ResultBestScore", resultWindow, "0");
        ScoreSyncronizer sync = Make<ScoreSyncronizer>("@ScoreSyncronizer", null, s => s.bestScore = bestScore);
        // The best score label is synced each time the result window is enabled.
        Add<InvokeOnEnable>(resultWindow, i => i.onInvoke.AddListener(sync.syncBestScore));
        UIButton home = Button("ResultHomeButton", resultWindow, toLobby, "move");
        Scale(home.gameObject, Vector3.zero, Vector3.one, 0.3f, true);
        // TweenReset gets playForwardOnEnable set to false, so the home button's scale-in tween is
        // left for other code to start.
        Add<TweenReset>(home.gameObject, t => t.playForwardOnEnable = false);
        Add<ResultHomeButtonShower>(home.gameObject);
        Make<PoPongResultShower>("@ResultShower", null, r => { r.resultCollector = collector; r.windowManager = windows; });

        GameObject nextPopUp = Obj("NextStagePopUp", ui, 0, 0, false);
        UI2DSprite[] thumbs = new UI2DSprite[BlockGenerator.BLOCK_VARIATION_NUM];
        // The thumbnails are one unit apart from x = -3.5, so the first three sit at -3.5, -2.5
        // and -1.5, one per block kind.
        for (int i = 0; i < thumbs.Length; i++) thumbs[i] = Make<UI2DSprite>("Thumb" + i, nextPopUp, null, -3.5f + i, 1);
        DialogManager nextDialog = Add<DialogManager>(nextPopUp, d => d.pauseTimeScale = 1);
        TweenScale nextShow = Scale(nextPopUp, Vector3.zero, Vector3.one, 0.3f);
        TweenScale nextHide = Scale(nextPopUp, Vector3.one, Vector3.zero, 0.3f);
        NextPopUpAnim nextAnim = Add<NextPopUpAnim>(nextPopUp, a => { a.showAnim = new UITweener[] { nextShow }; a.hideAnim = new UITweener[] { nextHide }; });

        // WindowManager's window fields are assigned only here, once all five windows exist.
        windows.tutorialWindow = tutorial;
        windows.continueWindow = chanceDialog;
        windows.resultWindow = resultWindow;
        windows.pauseWindow = pauseWindow;
        windows.nextStageWindow = nextPopUp;

        // ---- between-stage assist: choose coins or a skill potion before the countdown ends
        GameObject choose = Obj("AssistChooseUI", ui, 0, -3, false);
        UILabel chooseOne = Label("ChooseOneLabel", choose, "Choose one!");
        TweenScale chooseShow = Scale(choose, Vector3.zero, Vector3.one, 0.3f);
        TweenScale chooseHide = Scale(choose, Vector3.one, Vector3.zero, 0.3f);
        GameObject countDown = Obj("AssistCountDown", choose, 0, -1, false);
        // The countdown shrinks its x scale from 1 to 0 over 3 s. When the tween finishes,
        // PopongAssist.onCountDownEnd runs.
        TweenScale countDownAnim = Scale(countDown, Vector3.one, new Vector3(0, 1, 1), 3f, true);
        Add<TweenReset>(countDown);
        GameObject getCoin = Obj("GetCoinAssist", choose, -2, 0);
        GameObject skillUp = Obj("SkillUpAssist", choose, 2, 0);
        GameObject rewardAnim = Obj("RewardCoinAnim", ui, 0, 9, false);
        // The reward coin animation turns itself off 1 s after it is shown.
        Add<SelfDeactivater>(rewardAnim, d => d.after = 1f);
        PopongAssist assist = Make<PopongAssist>("@PopongAssist", null, a =>
        {
            a.chooseUIGo = choose; a.chooseOneLabel = chooseOne;
            a.skillUpTrans = skillUp.transform; a.getCoinTrans = getCoin.transform; a.countDownGo = countDown;
            a.assistShowAnim = new UITweener[] { chooseShow }; a.assistHideAnim = new UITweener[] { chooseHide };
        });
        Wire(countDownAnim.onFinished, assist, "onCountDownEnd");
        // Once the hide tween finishes, PopongAssist.deactivateChooseUI is called.
        Wire(chooseHide.onFinished, assist, "deactivateChooseUI");
        // The coin option becomes a button that calls onAssist on its own GetCoinAssist, which
        // carries an amount of 300.
        Button(getCoin, Add<GetCoinAssist>(getCoin, g => { g.popongAssist = assist; g.rewardAnim = rewardAnim; g.coinAmount = 300; }), "onAssist");
        SkillPotion potion = Add<SkillPotion>(skillUp, p =>
        {
            p.originProb = 10; p.targetProb = 30; p.potionGo = skillUp;
            p.activeSkill = new BlockSkill[] { explosion, sameColorPop, timePause };
        });
        // The skill up button calls the potion's onReward first and then PopongAssist.onAssistEnd,
        // because Button's delegate is listed before the one Wire appends.
        Wire(Button(skillUp, potion, "onReward").onClick, assist, "onAssistEnd");
        // The potion is asked to generate each time the choose UI is enabled.
        Add<InvokeOnEnable>(choose, i => i.onInvoke.AddListener(potion.tryToGenerate));

        // ---- game manager and stage flow; the last stage's clear types "All Clear!!!", sets off the fanfare and pays the bonus
        StringTyper allClear = Add<StringTyper>(Label("AllClearLabel", ui, "", 0, 3).gameObject);
        GameObject fanfare = Sprite("Fanfare", ui, "fanfare", 0, 3).gameObject;
        // The fanfare starts hidden.
        fanfare.SetActive(false);
        // ClearBonus holds 1000 bonus coins, and its label is placed in the result window.
        ClearBonus clearBonus = Make<ClearBonus>("@ClearBonus", null, b => { b.bonusCoin = 1000; b.bonusLabel = Label("ClearBonusLabel", resultWindow); });
        PoPongGameManager gameManagerOfPoPong = Make<PoPongGameManager>("@PoPongGameManager", null, m =>
        {
            m.brandBonusLable = brandBonusLabel; m.popongAssist = assist; m.skillUpAssist = potion;
            m.popongPlayer = player; m.bgmPlayer = bgmPlayer; m.popongSpeed = speed;
            m.resultStringTyper = allClear; m.clearBonus = clearBonus; m.fanfareGo = fanfare;
        });
        GameObject startButton = Button("StartStageButton", nextPopUp, gameManagerOfPoPong, "startStage").gameObject;
        // The start stage button starts hidden. NextStage receives it below.
        startButton.SetActive(false);
        Make<NextStage>("@NextStage", null, n => { n.sprites = thumbs; n.nextPopUp = nextDialog; n.startStageButton = startButton; n.anim = nextAnim; });

        Make<PoPongStarter>("@PoPongStarter", null, s => { s.windowManager = windows; s.leanTouch = leanTouch; });
        // Entered straight from the host there is no lobby to hide the transition window, on which the
        // starter waits; a second hide after the lobby's own does nothing more.
        Make<InvokeAfter>("@SceneTransitionHider", null, i =>
        {
            // The delay is 0.1 s.
            i.after = 0.1f;
            // Singleton<GlobalUI>.Instance is resolved only when the delayed event fires, not
            // while the scene is being built.
            i.onDelayedEventExecute.AddListener(() => Singleton<GlobalUI>.Instance.hideSceneTransitionWindow());
        });
    }

    /// <summary>
    /// Mark creates an inactive child named after the skill class, with sprite "mark_" plus that
    /// name. Block.SkillType matches on the child's name.
    /// </summary>
    static GameObject Mark(GameObject block, Type skill)
    {
        GameObject mark = Obj(skill.Name, block, 0, 0, false);
        Add<SpriteRenderer>(mark, r => r.sprite = Pic("mark_" + skill.Name));
        return mark;
    }

    // An effect that goes back to its pool after its life.
    static GameObject Effect(string name, GameObject prefabs, float life)
    {
        GameObject effect = Obj(name, prefabs);
        // After life seconds the effect turns itself off.
        Add<SelfDeactivater>(effect, d => d.after = life);
        return effect;
    }

    // A private [SerializeField] set as the inspector would.
    static void SetField(object target, string field, object value)
    {
        // Without DeclaredOnly, a private field declared on a base class is not found. A missing
        // field name makes GetField return null, so SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
