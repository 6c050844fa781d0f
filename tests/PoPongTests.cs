/*
 * Drives the PoPong scene. Pong.Start loads it with optional prefs, a seed or a first-run flag and
 * returns its output, and Host.Do runs commands (click, tap, wait, show, prefs) and returns their
 * log. Pong exposes the board as an 11 by 8 Cells grid in which cellPos is row times 8 plus
 * column. Tests count blocks, read GameState and labels, and trace how taps, timers and skills
 * change them. Pong.Restart re-enters PoPong, which several tests use to show what a new visit
 * resets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PoPongTests
{
    [Fact]
    public void FirstRunDealsAFrozenBoardUnderTheTutorialThenAReturningPlayerGetsFortyBlocks()
    {
        // With firstRun and 250 coins, the ROMEOW music starts and the tutorial holds the clock at
        // timeScale 0.
        string start = Pong.Start(firstRun: true, prefs: ("coin", "250"));
        Assert.Contains("sound: popong_romeow", start);
        string screen = Host.Do("show");
        Assert.Contains("timeScale 0", screen);
        Assert.Contains("label  UI Root/BrandBonusLabel: \"ROMEOW bonus score +0\"", screen);
        Assert.Contains("label  UI Root/CoinLabel: \"250\"", screen);
        Assert.Contains("UI Root/TutorialWindow/TutorialDoneButton", screen);
        // The tutorial board holds 14 blocks, against 40 for a normal start.
        Assert.Equal(14, Pong.Blocks);
        Host.Do("click TutorialDoneButton");
        Assert.Equal(GameState.IDLE, Pong.State);
        Assert.Contains("timeScale 1", Host.Do("show"));

        // Re-entering skips the tutorial and deals the full 40.
        Pong.Restart();
        Assert.Equal(40, Pong.Blocks);
        Assert.Equal(GameState.IDLE, Pong.State);
        Assert.DoesNotContain("TutorialWindow", Host.Do("show"));
    }

    [Fact]
    public void TapOnAnEmptyCellPopsTheSameColouredBlocksInLineAndScoresThem()
    {
        Pong.Start();
        var (r, c) = Pong.EmptyCells(true).First();
        Block[] hits = Pong.Hits(r, c).Where(b => b != null).ToArray();
        // Only colours seen more than once among the hits pop. For hits of colours 2, 2 and 5, the
        // two blocks of colour 2 pop and the 5 stays.
        Block[] popping = hits.Where(b => hits.Count(h => h.typeId == b.typeId) > 1).ToArray();
        string tap = Pong.Tap(r, c);
        Assert.Contains("sound: pop", tap);
        Assert.All(popping, b => Assert.Null(Pong.Cells[b.cellPos / 8, b.cellPos % 8]));
        Assert.Equal(40 - popping.Length, Pong.Blocks);
        // Each popped block is worth 10, added to both score and coins, so two pops show 20 on the
        // score, coin and popup labels.
        string score = (10 * popping.Length).ToString();
        string screen = Host.Do("show");
        Assert.Contains("UI Root/ScoreLabel: \"" + score + "\"", screen);
        Assert.Contains("UI Root/CoinLabel: \"" + score + "\"", screen);
        Assert.Contains("ScorePopup(Clone): \"+" + score + "\"", screen);
        // A tap on a block, or off the board, does nothing.
        Block any = Pong.Cells.Cast<Block>().First(b => b != null);
        // Both taps return empty output and change no block.
        Assert.Equal("", Pong.Tap(any.cellPos / 8, any.cellPos % 8) + Host.Do("tap 9 0"));
        Assert.Equal(40 - popping.Length, Pong.Blocks);
    }

    [Fact]
    public void WrongTapAddsBlocksMoreEveryFourthAndSpeedsUp()
    {
        Pong.Start();
        // A wrong tap plays two sounds, adds two blocks and cuts the 3 s generation period by 0.3,
        // to 2.7.
        string tap = Pong.TapFirst(false);
        Assert.Contains("sound: wrong_input", tap);
        Assert.Contains("sound: wrongTouch", tap);
        Assert.Equal(42, Pong.Blocks);
        Assert.Equal(2.7f, Pong.Gen.GenPeriod, 3);
        Assert.Contains("SpeedLabel: \"UP\"", Host.Do("show"));
        for (int i = 0; i < 3; i++) Pong.TapFirst(false);
        int before = Pong.Blocks;
        // This fifth wrong tap adds six blocks and leaves the period at 3 − 5 × 0.3 = 1.5.
        Pong.TapFirst(false);
        Assert.Equal(before + 6, Pong.Blocks);
        Assert.Equal(1.5f, Pong.Gen.GenPeriod, 3);

        // Back in PoPong later, the penalty starts again at two blocks.
        Pong.Restart();
        Pong.TapFirst(false);
        Assert.Equal(42, Pong.Blocks);
    }

    [Fact]
    public void BlocksArriveTwoAPeriodFasterEveryEightSeconds()
    {
        Pong.Start();
        // The 3 s period runs from the scene's start: blocks come two at a time at 3 s and 6 s.
        Host.Do("wait 0.9");
        // After 0.9 s nothing has come; the pair arrives within the next 0.6 s.
        Assert.Equal(40, Pong.Blocks);
        Host.Do("wait 0.6");
        Assert.Equal(42, Pong.Blocks);
        // The next pair comes 3 s later, again inside a 0.6 s window, bringing the count to 44.
        Host.Do("wait 2.4");
        Assert.Equal(42, Pong.Blocks);
        Host.Do("wait 0.6");
        Assert.Equal(44, Pong.Blocks);
        Host.Do("wait 1.6");
        // By now the period has dropped by 0.2, from 3 to 2.8.
        Assert.Equal(2.8f, Pong.Gen.GenPeriod, 3);
    }

    [Fact]
    public void ClearedStageBanksCoinsShowsTheNextBlocksAndStartsAFasterStage()
    {
        Pong.Start();
        for (int stage = 1; stage <= 2; stage++)
        {
            // Each clear banks the stage score into coin. After 3 s the popup shows that stage's
            // thumbnail over a fresh 50-block board, with play held in PAUSE_ONLY_GAME.
            Pong.ClearStage();
            long score = Object.FindObjectOfType<PoPongResultColloector>().getScore("popong_score");
            Assert.Contains("coin = " + score, Host.Do("prefs"));
            Assert.Contains("sound: next", Host.Do("wait 3"));
            string screen = Host.Do("show");
            Assert.Contains("NextStagePopUp/Thumb0: romeow_" + stage + "_0", screen);
            Assert.Contains("button UI Root/NextStagePopUp/StartStageButton", screen);
            Assert.Equal(50, Pong.Blocks);
            Assert.Equal(GameState.PAUSE_ONLY_GAME, Pong.State);

            // Starting logs an analytics screen for the stage number, and play resumes within a
            // second.
            Assert.Contains("analytics: screen \"popong stage " + stage + "\"", Host.Do("click StartStageButton"));
            Host.Do("wait 1");
            Assert.Equal(GameState.IDLE, Pong.State);
            Assert.DoesNotContain("NextStagePopUp", Host.Do("show"));
            // Each stage starts faster and pays more per block.
            Assert.Equal(3f - 0.3f * stage, Pong.Gen.GenPeriod, 3);
            Assert.Equal(10 + 5 * stage, Object.FindObjectOfType<PoPongGameManager>().getBlockPopScoreOnThisLevel());
        }

        // The last stage's clear ends the game: "All Clear!!!", the fanfare and the clear bonus.
        Pong.ClearStage(GameState.END);
        // The score before the bonus; the coin pref must end 1000 above it.
        long final = Object.FindObjectOfType<PoPongResultColloector>().getScore("popong_score");
        Host.Do("wait 3");
        string end = Host.Do("show");
        Assert.Equal(0, Pong.Blocks);
        Assert.Contains("AllClearLabel: \"All Clear!!!\"", end);
        Assert.Contains("sprite UI Root/Fanfare", end);
        Assert.Contains("ResultWindow/ClearBonusLabel: \"+1000\"", end);
        Assert.DoesNotContain("NextStagePopUp", end);
        Assert.Contains("coin = " + (final + 1000), Host.Do("prefs"));
    }

    [Fact]
    public void BombClearsTheCrossAroundItsBlock()
    {
        // A whole game first deals its four skill blocks; back in PoPong, new blocks carry skills again.
        Pong.Start(prefs: Pong.Own(FunitureId.BBQ_GRILL));
        Pong.FillBoard();
        Assert.Equal(4, BlockGenerator.SKILL_BLOCK_NUM);
        Pong.Restart();
        Block bomb = null;
        // PopSkill pops a block carrying an Explosion and passes that block to the callback, so
        // its cell is known afterwards.
        string tap = Pong.PopSkill<Explosion>(b => bomb = b);
        Assert.Contains("sound: explosion", tap);
        // Checks two cells each way along the row and column, skipping those off the 11 by 8
        // board. A bomb at cellPos 42 (row 5, column 2) must clear (5,0), (5,1), (5,3), (5,4),
        // (3,2), (4,2), (6,2) and (7,2).
        int row = bomb.cellPos / 8, col = bomb.cellPos % 8;
        for (int d = 1; d <= 2; d++)
            foreach (var (r, c) in new[] { (row, col - d), (row, col + d), (row - d, col), (row + d, col) })
                if (r >= 0 && r < 11 && c >= 0 && c < 8) Assert.Null(Pong.Cells[r, c]);
        // BBQ_GRILL alone raises the bomb to level 1.
        Assert.Contains("SkillLevel_BOMB: \"Lv. 1\"", Host.Do("show"));
    }

    [Fact]
    public void SameColourPopAimsAtTheNearestBlocksOfItsColourThenPopsThem()
    {
        Pong.Start(prefs: Pong.Own(FunitureId.GAME_CONSOLE_SET));
        Block skill = null;
        Assert.Contains("sound: aiming", Pong.PopSkill<SameColorPop>(b => skill = b) + Host.Do("wait 0.2"));
        Block[] blocks = Pong.Cells.Cast<Block>().Where(b => b != null).ToArray();
        // Aimed blocks are the ones scaled above 1.1.
        Block[] aimed = blocks.Where(b => b.transform.localScale.x > 1.1f).ToArray();
        // At most two blocks are aimed, and fewer when the board has fewer of the skill's colour:
        // with one such block, only one is aimed.
        Assert.Equal(System.Math.Min(2, blocks.Count(b => b.typeId == skill.typeId)), aimed.Length);
        Assert.All(aimed, b => Assert.Equal(skill.typeId, b.typeId));
        Assert.Contains("sound: sameColorPop", Host.Do("wait 1"));
        Assert.All(aimed, b => Assert.True(b.isAlreadyPop()));
    }

    [Fact]
    public void TimePauseHoldsNewBlocksForItsTime()
    {
        Pong.Start(prefs: Pong.Own(FunitureId.MOVIE_PROJECTOR_1));
        // Pops a time-pause block, and its ticking sound starts at once.
        Assert.Contains("sound: ticking", Pong.PopSkill<TimePause>(b => { }));
        int blocks = Pong.Blocks;
        Host.Do("wait 1");
        string screen = Host.Do("show");
        // A second in, the countdown bar shows and the speed label reads 0.
        Assert.Contains("sprite UI Root/TimePauseCountBar", screen);
        Assert.Contains("SpeedLabel: \"0\"", screen);
        // At 4.4 s no block has been added.
        Host.Do("wait 3.4");
        Assert.Equal(blocks, Pong.Blocks);
        // By 5.4 s the hold is over, blocks arrive again and the bar is gone.
        Host.Do("wait 1");
        Assert.True(Pong.Blocks > blocks);
        Assert.DoesNotContain("TimePauseCountBar", Host.Do("show"));
    }

    [Fact]
    public void OwnedFurnitureRaisesSkillLevelsAndThePassiveBonusAddsToEveryPop()
    {
        // Five owned pieces. The labels show the level each skill reaches, and the +3 brand bonus
        // lifts the per-block score from 10 to 13.
        Pong.Start(prefs: new[] { Pong.Own(FunitureId.CAT_BOX), Pong.Own(FunitureId.LAPTOP_TABLE), Pong.Own(FunitureId.DESIGNER_DESK),
            Pong.Own(FunitureId.TOBACCO_PIPE), Pong.Own(FunitureId.FLOOR_FOOTBALL) });
        string screen = Host.Do("show");
        Assert.Contains("SkillLevel_BOMB: \"Lv. 1\"", screen);
        Assert.Contains("SkillLevel_TIME_PAUSE: \"Lv. 1\"", screen);
        Assert.Contains("SkillLevel_SAME_COLOR_POP: \"Lv. 2\"", screen);
        Assert.Contains("sprite UI Root/SkillIcon_BOMB: ui_skill_bomb\n", screen);
        Assert.Contains("BrandBonusLabel: \"ROMEOW bonus score +3\"", screen);
        Assert.Equal(13, Object.FindObjectOfType<PoPongGameManager>().getBlockPopScoreOnThisLevel());

        // Every piece that counts for a level also unlocks its skill; a skill with none stays locked.
        screen = Pong.Start(prefs: Pong.Own(FunitureId.DEVELOPER_DESK)) + Host.Do("show");
        // DEVELOPER_DESK unlocks the bomb, while same-colour pop, which it gives no level, keeps
        // its icon faded to alpha 0.24.
        Assert.Contains("sprite UI Root/SkillIcon_BOMB: ui_skill_bomb\n", screen);
        Assert.Contains("SkillIcon_SAME_COLOR_POP: ui_skill_same_color_pop (alpha 0.24)", screen);
    }

    [Fact]
    public void AssistOffersCoinsOrASkillPotionBetweenStages()
    {
        // With seed 5 both the offer (35 %) and its potion (30 %) come up after the first stage.
        Pong.Start(seed: 5);
        Pong.ClearStage();
        // Coins as banked by the clear, before the assist.
        long banked = PrefManager.instance.getLongValue("coin");
        string screen = Host.Do("show");
        Assert.Contains("button UI Root/AssistChooseUI/GetCoinAssist", screen);
        Assert.Contains("button UI Root/AssistChooseUI/SkillUpAssist", screen);
        // Taking the coins adds 300, and the choice closes 0.5 s later.
        Assert.Contains("sound: purchaseComplete", Host.Do("click GetCoinAssist"));
        Assert.Contains("coin = " + (banked + 300), Host.Do("prefs"));
        Host.Do("wait 0.5");
        Assert.DoesNotContain("AssistChooseUI", Host.Do("show"));

        // The same seed brings the same offer in a new game.
        Pong.Start(seed: 5);
        Pong.ClearStage();
        Host.Do("click SkillUpAssist");
        Assert.Contains("get more skill!", Host.Do("show"));
        // The potion sets every active skill's trigger chance to 30.
        Assert.All(Object.FindObjectsOfType<BlockActiveSkill>(), s => Assert.Equal(30, s.triggerProb));
    }

    [Fact]
    public void FullBoardOffersOneMoreChanceThroughARewardedVideoThenTheNextFullBoardEndsTheGame()
    {
        Pong.Start();
        Pong.FillBoard();
        // The first full board offers one more chance. Accepting plays a rewarded video and
        // resumes with 50 blocks.
        Assert.Equal(GameState.ONE_MORE_CHANCE, Pong.State);
        Assert.Contains("ads: rewarded video played", Host.Do("click AcceptButton"));
        Assert.Equal(GameState.IDLE, Pong.State);
        Assert.Equal(50, Pong.Blocks);
        Assert.DoesNotContain("OneMoreChanceDialog", Host.Do("show"));
        // The chance comes once: the next full board ends the game with the result window.
        Pong.FillBoard();
        Assert.Equal(GameState.END, Pong.State);
        string screen = Host.Do("show");
        Assert.DoesNotContain("OneMoreChanceDialog", screen);
        Assert.Contains("ResultWindow", screen);
    }

    [Fact]
    public void GameOverBanksCoinsAndBestScoreReportsItAndGoesHome()
    {
        // With a best score of 1, any higher score replaces it.
        Pong.Start(prefs: new (string, object)[] { ("coin", "100"), ("bestScore", "1") });
        for (int i = 0; i < 2; i++) Pong.TapFirst(true);
        long score = Object.FindObjectOfType<PoPongResultColloector>().getScore("popong_score");
        Pong.FillBoard();
        // Refusing the chance ends the game, and the score is reported to the Best Score
        // leaderboard within a second.
        Host.Do("click RefuseButton");
        Assert.Equal(GameState.END, Pong.State);
        Assert.Contains("social: report score " + score + " to leaderboard \"Best Score\"", Host.Do("wait 1"));
        string screen = Host.Do("show");
        Assert.Contains("ResultWindow/ResultScore: \"" + score + "\"", screen);
        Assert.Contains("ResultWindow/ResultBestScore: \"" + score + "\"", screen);
        string prefs = Host.Do("prefs");
        // The best score takes the new score, and coins grow by it, to 100 + score.
        Assert.Contains("bestScore = " + score, prefs);
        Assert.Contains("coin = " + (100 + score), prefs);
        Host.Do("click ResultHomeButton");
        Assert.Equal("Lobby", Host.Scene);
    }

    [Fact]
    public void PauseStopsTheGameUntilResumed()
    {
        Pong.Start();
        Host.Do("click PauseButton");
        Assert.Equal(GameState.PAUSE, Pong.State);
        Assert.Contains("button UI Root/PauseWindow/ResumeButton", Host.Do("show"));
        // Five seconds of pause add no block.
        Host.Do("wait 5");
        Assert.Equal(40, Pong.Blocks);
        Host.Do("click ResumeButton");
        Assert.Equal(GameState.IDLE, Pong.State);
        Assert.DoesNotContain("PauseWindow", Host.Do("show"));
        // 2 s after resuming, a pair has arrived.
        Host.Do("wait 2");
        Assert.Equal(42, Pong.Blocks);
    }
}
