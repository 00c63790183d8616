/*
 * Drives the end-of-stage panel through real play and through direct messages, then checks the
 * level save record, coins, stars, ads and the buttons that leave the panel. Each test sets up its
 * save folder in Play's prepare callback before booting. PlayTests' Ready and Stage2 supply a
 * one-row map that a single shot at (300, 700) clears. The theory skips play: it sets the mode,
 * level, stage and shot-count statics, sends setView, isWin and viewResult to the end panel in
 * that order, and reads the stars and coins the panel settles on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests
{
    /// <summary>
    /// Stages are 1-based and the file holds one record per line, so stage 2 is index 1 of the
    /// split.
    /// </summary>
    static string Record(Play play, int level, int stage)
    {
        return play.File("Data" + level + ".txt").Split('\n')[stage - 1];
    }

    [Fact]
    public void AWinSavesTheScoreAndStarsPaysClearCoinsAndGoesOn()
    {
        using (var play = new Play(p => { PlayTests.Ready(p); p.Map(PlayTests.Stage2, "...1111.."); }))
        {
            play.Boot().Start("puzzle", 1, 2).Shoot(300, 700).Run("wait 2");
            Assert.Equal(STATE.GAME_END, jsGameManager.state);
            var end = Play.Get<js_gameEnd>("09_Panel_GameEnd");
            Assert.Equal("1000", end.score.text);
            Assert.Equal("1000", end.bestScore.text);
            Assert.NotNull(play.Line("newHighScore"));
            // One shot: three stars, the first clear pays 10 + 5 and the three coin bubbles 30.
            Assert.Equal("3_1000_0_0_1", Record(play, 1, 2));
            Assert.Equal("completeCoinTxt \"45\"", play.Line("completeCoinTxt"));
            Assert.Equal("45", play.File("Data.txt").Trim());
            Assert.Contains("[GPGS] leaderboard puzzle 1000", play.Output);
            Assert.Contains("[GPGS] achievement puzzle stage 2", play.Output);
            // Ready stored three stars for stage 1, and this win adds three more, so the total is
            // 3 + 3 = 6.
            Assert.Equal(6, jsDataManager.stageTotalStar1);
            Assert.Null(Play.Find("star_3"));
            Assert.NotNull(Play.Find("star_3_fillEff"));

            play.Run("click btn2_replay");
            Assert.Equal(STATE.ITEM_SELECT, jsGameManager.state);
            Assert.Equal("stageNumTxt \"2\"", play.Line("stageNumTxt"));
            play.Run("click startBtn", "wait 2.5").Shoot(300, 700).Run("wait 2");
            // A stage already cleared pays only the coin bubbles' coins, and there are none now.
            Assert.Equal("completeCoinTxt \"0\"", play.Line("completeCoinTxt"));
            // The second run scores the same 1000 as the stored best, so no new-high-score line
            // shows.
            Assert.Null(play.Line("newHighScore"));
            play.Run("click btn3_next");
            Assert.Equal("stageNumTxt \"3\"", play.Line("stageNumTxt"));
            // btn_1 picks stage 2 again, since the button index is the stage minus 1 as in
            // Play.Start. Escape pauses the game, and the pause panel's list button leads back to
            // stage select.
            play.Run("click closeBtn", "click btn_1", "click startBtn", "wait 2.5", "key Escape", "click listBtn");
            Assert.Equal(STATE.STAGE_SELECT, jsGameManager.state);
        }
    }

    [Fact]
    public void EveryFifthPuzzleStartShowsAnInterstitial()
    {
        using (var play = new Play(p => { PlayTests.Ready(p); p.Map(PlayTests.Stage2, "...1111.."); }))
        {
            play.Boot().Start("puzzle", 1, 2);
            for (int start = 1; start <= 5; start++)
            {
                play.Shoot(300, 700).Run("wait 2");
                // Output is emptied before each replay, so the Contains check sees only this
                // round's ad lines.
                play.Clear();
                play.Run("click btn2_replay", "wait 0.6");
                // Only the fifth replay may print an interstitial; the first four must not.
                Assert.Equal(start == 5, play.Output.Contains("[ads] show interstitial"));
                play.Run("click startBtn", "wait 2.5");
            }
            // After the interstitial has shown, the start counter reads 1 again.
            Assert.Equal(1, jsGameManager.nStartGameTime);
        }
    }

    [Fact]
    public void TheHundredthFirstClearOpensTheNextLevelAndNextWrapsToIt()
    {
        // Stages 1 to 99 of level 1 are recorded as cleared, so clearing stage 100 completes the
        // level.
        var cleared = Enumerable.Repeat("1_100_1_0_0", 99).ToArray();
        using (var play = new Play(p => { p.Level(1, cleared); p.Write("tutorial.txt", "0"); }))
        {
            // There is no Map call here, so stage 100 and level 2 stage 1 load from the build's
            // own Resources folder.
            play.Boot().Start("puzzle", 1, 100).Shoot(300, 700).Run("wait 2");
            Assert.Equal("topOpenNem sprite=top_text_2", play.Line("topOpenNem"));
            Assert.Equal("topOpenBg sprite=select_top_2", play.Line("topOpenBg"));
            Assert.Equal(100, jsDataManager.stageClear1);
            // The level-open pop-up has to be confirmed before the next button shows.
            play.Run("click btn_confirm2");
            Assert.NotNull(play.Line("btn3_next"));
            play.Run("click btn3_next");
            // Next after the last stage moves on to stage 1 of level 2; selectedLevel is held as a
            // string.
            Assert.Equal("2", jsGameManager.selectedLevel);
            Assert.Equal("stageNumTxt \"1\"", play.Line("stageNumTxt"));
            play.Run("click startBtn", "wait 2.5");
            Assert.StartsWith("bubble_0_3 sprite=bubble_2", play.Line("bubble_0_3"));
            Assert.Equal(4, play.Game.getBubbleCount());
        }
    }

    [Theory]
    [InlineData("puzzle", "1", "10", 20, 0, 3, 15)]
    [InlineData("puzzle", "1", "10", 30, 0, 2, 5)]
    [InlineData("puzzle", "1", "10", 31, 0, 1, 0)]
    [InlineData("puzzle", "5", "60", 40, 0, 3, 105)]
    [InlineData("arcade", "100", "5", 90, 0, 3, 15)]
    [InlineData("arcade", "100", "60", 100, 0, 2, 30)]
    [InlineData("arcade", "100", "60", 90, 0, 3, 65)]
    [InlineData("puzzle", "1", "10", 20, 1, 3, 0)]
    public void TheEndScreenRatesShotsAndPaysTheFirstClear(string mode, string level, string stage, int shots, int clearedBefore, int stars, int coins)
    {
        // Stages before the target get unplayed records, and the target's first and third fields
        // are set to clearedBefore.
        using (var play = new Play(p => p.Level(int.Parse(level), Enumerable.Repeat("0_0_0_0_0", int.Parse(stage) - 1)
            .Concat(new[] { clearedBefore + "_0_" + clearedBefore + "_0_0" }).ToArray())))
        {
            play.Boot();
            jsGameManager.selectedMode = mode;
            jsGameManager.selectedLevel = level;
            jsGameManager.selectedStage = stage;
            // totalShotScore carries the shot count that the rating reads.
            js_gamePlay.totalShotScore = shots;
            js_gamePlay.score = 0;
            var end = Play.Find("GameManager").GetComponent<jsGameManager>().gameEnd;
            // The panel is activated first, then told to set up its view, take the win flag, and
            // work out stars and pay.
            end.SetActive(true);
            end.SendMessage("setView");
            end.SendMessage("isWin", 1);
            end.SendMessage("viewResult");
            // For puzzle level 1 stage 10, 20 shots give three stars and pay 15, 30 shots give two
            // stars and 5, and 31 give one star and nothing. With clearedBefore at 1, the same 20
            // shots pay 0.
            Assert.Equal(stars, end.GetComponent<js_gameEnd>().starCount);
            Assert.Equal(coins, jsGameManager.myCoin);
            // In the last three record fields, the first becomes 1 on a one-star result and
            // otherwise keeps clearedBefore, and the next two flag two and three stars. For
            // example, 30 shots on stage 10 end with "_0_1_0".
            Assert.EndsWith("_" + (stars == 1 ? 1 : clearedBefore) + "_" + (stars == 2 ? 1 : 0) + "_" + (stars == 3 ? 1 : 0),
                play.File("Data" + level + ".txt").Split('\n')[int.Parse(stage) - 1]);
        }
    }
}
