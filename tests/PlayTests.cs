/*
 * Plays puzzle and arcade stages through the host's touch, key and wait commands, checking scores,
 * item effects, board drops and the tutorial. Most tests call Ready in prepare and replace level 1
 * stage 2 through Map, so the board is known cell by cell. Arrive skips the flight and hands a
 * bubble straight to addShotBubble, which snaps it to a cell. Positions are compared with
 * Assert.Equal's third argument, which checks to one decimal place.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    internal const string Stage2 = "Map/puzzle/level1/level2";
    /// <summary>
    /// 35.55 × √3 ≈ 61.57. In the drop, spring and arcade tests, wall_top and the lowest bubble
    /// move by this much per step.
    /// </summary>
    static readonly float D = 35.55f * Mathf.Sqrt(3);

    /// <summary>Level 1 stage 1 played and the tutorial seen, so stage 2 is open.</summary>
    internal static void Ready(Play p)
    {
        // Stage 1 of level 1 is recorded with three stars, and tutorial.txt exists so no tutorial
        // starts.
        p.Level(1, "3_1_0_0_1");
        p.Write("tutorial.txt", "0");
    }

    [Fact]
    public void PuzzlePlayAimsShootsPopsDropsAndWins()
    {
        // Row 0 holds 1s in columns 3-4 and 2s in 5-6, row 1 holds 2s in 3-4 and 1s in 5-6, and
        // row 2 stays empty.
        using (var play = new Play(p => { Ready(p); p.Map(Stage2, "...1122..", "...2211.", "........."); }))
        {
            play.Boot().Start("puzzle", 1, 2);
            Assert.Equal("curStage \"2\"", play.Line("curStage"));
            Assert.Equal("bestScore \"0\"", play.Line("bestScore"));
            Assert.Contains("bubble_0_5 sprite=bubble_2_coin", play.Show());
            Assert.Equal(2, Play.Loaded);

            // Touching at x 100 aims left, so guide dot 6 sits left of x 250. Dragging to 320
            // re-aims before the release.
            play.Run("touch 100 700");
            Assert.True(Play.Find("6").transform.localPosition.x < 250);
            play.Run("drag 320 700", "release", "wait 1.5");
            // The 2s hanging from row 0 pop (200 each), the 1s they held fall (500 each).
            Assert.Equal(5 * 200 + 2 * 500, js_gamePlay.score);
            Assert.Equal(20, js_gamePlay.getCoinCountNum);
            Assert.Equal("curScore \"2000\"", play.Line("curScore"));
            Assert.Null(play.Line("bubble_1_5"));
            Assert.Null(play.Line("bubble_0_5"));
            Assert.NotNull(play.Line("bubble_0_3"));

            // Only the two 1s in row 0 remain, and the loaded 1 clears them, which ends the stage
            // as a win.
            Assert.Equal(1, Play.Loaded);
            play.Shoot(300, 700);
            Assert.Equal(GAME.END, js_gamePlay.gameStage);
            play.Run("wait 1");
            Assert.Equal(STATE.GAME_END, jsGameManager.state);
            Assert.Equal("completeImg sprite=completed_text", play.Line("completeImg"));
            Assert.Empty(EngineLoop.Errors);
        }
    }

    [Fact]
    public void AShotBouncesOffBothSideWallsAndSnapsToTheTopRow()
    {
        using (var play = new Play(p => { Ready(p); p.Map(Stage2, "111......"); }))
        {
            play.Boot().Start("puzzle", 1, 2);
            play.Run("touch 554.8 300", "release");
            bool bounced = false;
            // The loop stops once the shot flag drops, after at most 60 steps of 0.02 s. A
            // positive z rotation on the flying bubble marks a wall bounce.
            for (int i = 0; i < 60 && js_gamePlay.s.GetComponent<js_BubbleShot>().shot; i++)
            {
                play.Run("wait 0.02");
                if (js_gamePlay.s != null && js_gamePlay.s.transform.eulerAngles.z > 0) bounced = true;
            }
            Assert.True(bounced);
            play.Run("wait 1");
            // Up-right at 60 degrees: the right wall at y 329, the left at 657, then the top line
            // at x 550, column 7 of row 0. One bubble of a kind does not pop.
            Assert.Equal("bubble_0_7 sprite=bubble_1", play.Line("bubble_0_7"));
            // Nothing popped, yet the shot still counts in totalShotScore.
            Assert.Equal(0, js_gamePlay.score);
            Assert.Equal(1, js_gamePlay.totalShotScore);
        }
    }

    [Fact]
    public void ABubbleSnappedOntoATakenCellMovesToTheFreeSideOrARowDown()
    {
        // Row 0 holds kinds 1 to 5 in the even columns and leaves the odd ones free.
        using (var play = new Play(p => { Ready(p); p.Map(Stage2, "1.2.3.4.5"); }))
        {
            play.Boot().Start("puzzle", 1, 2);
            // Cell (0, 2) holds a bubble at x 177.75; a hit right of its centre goes to (0, 3).
            Arrive(play, new Vector2(190, 960));
            Assert.Equal("bubble_0_3 sprite=bubble_1", play.Line("bubble_0_3"));
            // A hit left of (0, 0) has no free side, so it goes a row down.
            Arrive(play, new Vector2(30, 960));
            Assert.Equal("bubble_1_0 sprite=bubble_1", play.Line("bubble_1_0"));
        }
    }

    /// <summary>A fired bubble of kind 1 arriving at a point, as the flight hands it over.</summary>
    static void Arrive(Play play, Vector2 at)
    {
        // Sets what the flight would have set, namely the kind and the shot flag, before handing
        // over the point. The wait lets the snap finish.
        js_BubbleShot.AnimalNum = 1;
        js_gamePlay.s.GetComponent<js_BubbleShot>().shot = true;
        play.Game.addShotBubble(at);
        play.Run("wait 1");
    }

    [Fact]
    public void ASecondClearWithinTheComboTimeAddsTheComboBonus()
    {
        // 3s sit at the right end of row 0 and at the left end of row 1, one target per shot. The
        // loaded and next bubbles are both 3.
        using (var play = new Play(p => { Ready(p); p.Map(Stage2, "12.121.33", "33......", "........."); }))
        {
            play.Boot().Start("puzzle", 1, 2);
            Assert.Equal(3, Play.Loaded);
            Assert.Equal(3, Play.Next);
            play.Run("touch 560 700", "release");
            // Waits until the game accepts a new shot, at most 2 s, so the second clear falls
            // inside the combo time.
            for (int i = 0; i < 100 && !play.Game.isStart; i++) play.Run("wait 0.02");
            // The shot and the two 3s at the right pop, so the score is 3 × 200 = 600.
            Assert.Equal(3 * 200, js_gamePlay.score);
            // The left shot hits the other pair, for 6 × 200 + 500 = 1700 in total.
            play.Run("touch 40 700", "release", "wait 1.5");
            // Three more 3s, and the first combo's 500.
            Assert.Equal(6 * 200 + 500, js_gamePlay.score);
        }
    }

    [Fact]
    public void TheBoardDropsEverySixShotsAndABubbleBelowTheLineLoses()
    {
        // Nine full rows leave little room, so a few drops push the board past the losing line.
        using (var play = new Play(p => { Ready(p); p.Map(Stage2, "123456781", "87654321", "234567812", "34567812", "456781234", "56781234", "678123456", "78123456", "812345678"); }))
        {
            play.Boot().Start("puzzle", 1, 2);
            var wall = Play.Find("wall_top").transform;
            // Alternating the aim between x 200 and 400 keeps the shots from landing in one place.
            for (int i = 0; i < 5; i++) play.Shoot(i % 2 == 0 ? 200 : 400, 700);
            // After five shots the wall has not moved. The sixth moves it down one D, to about
            // 938.4.
            Assert.Equal(1000, wall.localPosition.y, 1);
            play.Shoot(300, 700);
            Assert.Equal(1000 - D, wall.localPosition.y, 1);

            // Keeps shooting, at most 30 more times, until the stage leaves PLAY. The loss is
            // logged as blindBubble.
            for (int i = 0; i < 30 && js_gamePlay.gameStage == GAME.PLAY; i++) play.Shoot(i % 2 == 0 ? 250 : 340, 700);
            Assert.Equal(GAME.END, js_gamePlay.gameStage);
            Assert.Contains("blindBubble", play.Output);
            play.Run("wait 2");
            Assert.Equal(STATE.GAME_END, jsGameManager.state);
            Assert.Equal("completeImg sprite=fail_text", play.Line("completeImg"));
        }
    }

    [Fact]
    public void SwapExchangesTheLoadedAndTheNextBubble()
    {
        // There is no Map call, so the swap works on whatever kinds the build's stage 2 draws.
        using (var play = new Play(p => Ready(p)))
        {
            play.Boot().Start("puzzle", 1, 2);
            int loaded = Play.Loaded, next = Play.Next;
            play.Run("click changeBubbleBtn");
            Assert.Equal(next, Play.Loaded);
            Assert.Equal(loaded, Play.Next);
            Assert.Equal("shotBubble sprite=bubble_" + next, play.Line("shotBubble"));
        }
    }

    [Fact]
    public void ItemsAreBoughtInPlayAndTheBombClearsAroundItsHit()
    {
        // 350 coins covers item 1 but not item 2's 400.
        using (var play = new Play(p => { Ready(p); p.Write("Data.txt", "350\n"); p.Map(Stage2, "123412341", "23412341", "341234123"); }))
        {
            play.Boot().Start("puzzle", 1, 2);
            // Asking for an item not yet owned pauses play and shows its price.
            play.Run("click useItembtn2");
            Assert.Equal("itemCost \"400\"", play.Line("itemCost"));
            Assert.Equal(GAME.PAUSE, js_gamePlay.gameStage);
            play.Run("click buyBtn");
            Assert.Contains("txt \"not enough coin\"", play.Show());
            play.Run("click btn_no");
            Assert.Equal(GAME.PLAY, js_gamePlay.gameStage);
            // Closing item 3's panel without buying removes the panel and leaves play running.
            play.Run("click useItembtn3", "click closeBtn");
            Assert.Null(Play.Find("buyItemPanel"));
            Assert.Equal(GAME.PLAY, js_gamePlay.gameStage);

            // Buying item 1 takes 300 coins (350 − 300 = 50) and marks its icon owned. The next
            // click loads the bomb.
            play.Run("click useItembtn1", "click buyBtn");
            Assert.Equal("50", play.File("Data.txt").Trim());
            Assert.Equal("item1 sprite=icon_2_sm", play.Line("item1"));
            play.Run("click useItembtn1");
            Assert.Equal("shotBubble sprite=bubble_11", play.Line("shotBubble"));
            int before = play.Game.getBubbleCount();
            play.Shoot(300, 700);
            Assert.Contains("bomb", play.Output);
            // The bomb removes at least five bubbles around where it lands, and item 1 is then
            // spent.
            Assert.True(play.Game.getBubbleCount() <= before - 5);
            Assert.False(jsGameManager.useItem_1);
            Assert.Equal("item1 sprite=icon_2_sm_disable", play.Line("item1"));
        }
    }

    [Fact]
    public void TheThunderClearsTheKindItHits()
    {
        // Item select slot 3 is the thunder.
        using (var play = new Play(p => { Ready(p); p.Write("Data.txt", "300\n"); p.Map(Stage2, "121212121", "21212121", "121212121"); }))
        {
            // Picking itemBtn3 on the item select screen brings the thunder, which in play sits
            // under useItembtn2.
            play.Boot().Run("click Btn1_puzzle", "click topBtn1", "click btn_1", "click itemBtn3", "click startBtn", "wait 2.5");
            // A 1 under the 1 at the left end of row 2 sticks in row 3, the lowest row.
            Arrive(play, new Vector2(60, 780));
            Assert.Equal("bubble_3_0 sprite=bubble_1", play.Line("bubble_3_0"));
            play.Run("click useItembtn2");
            Assert.Equal("shotBubble sprite=bubble_12", play.Line("shotBubble"));
            play.Shoot(300, 700);
            // It hits a 1: all fifteen 1s go, the one in row 3 too; the twelve 2s stay.
            Assert.Equal(0, play.Game.animalCount_1);
            Assert.Equal(12, play.Game.animalCount_2);
            Assert.Null(play.Line("bubble_0_0"));
            Assert.False(jsGameManager.useItem_2);
        }
    }

    [Fact]
    public void TheSpringLiftsTheBoardBackToTheTopWall()
    {
        // Item select slot 4 is the spring.
        using (var play = new Play(p => { Ready(p); p.Write("Data.txt", "300\n"); p.Map(Stage2, "123412341", "23412341"); }))
        {
            // Item select slot 4 appears in play as useItembtn3.
            play.Boot().Run("click Btn1_puzzle", "click topBtn1", "click btn_1", "click itemBtn4", "click startBtn", "wait 2.5");
            var wall = Play.Find("wall_top").transform;
            // Six shots at alternating sides cause one drop of D.
            for (int i = 0; i < 6; i++) play.Shoot(i % 2 == 0 ? 150 : 450, 700);
            Assert.Equal(1000 - D, wall.localPosition.y, 1);
            float row0 = Play.Find("bubble_0_0").transform.localPosition.y;
            play.Run("click useItembtn3");
            play.Shoot(300, 700);
            Assert.Equal(1000, wall.localPosition.y, 1);
            // The spring raises row 0 by the same D, back to where it was before the drop.
            Assert.Equal(row0 + D, Play.Find("bubble_0_0").transform.localPosition.y, 1);
            Assert.False(jsGameManager.useItem_3);
        }
    }

    [Fact]
    public void TheGuideLengthensTheAim()
    {
        // Item select slot 1 is the guide.
        using (var play = new Play(p => { Ready(p); p.Write("Data.txt", "300\n"); }))
        {
            // Item select slot 1 appears in play as useItembtn4.
            play.Boot().Run("click Btn1_puzzle", "click topBtn1", "click btn_1", "click itemBtn1", "click startBtn", "wait 2.5");
            play.Run("touch 300 700");
            // Without the guide the aim shows dot 6 but no dot 12.
            Assert.NotNull(play.Line("6"));
            Assert.Null(play.Line("12"));
            play.Run("release", "wait 1.5");
            // Output is emptied so the sound count below covers only the item click and the touch.
            play.Clear();
            play.Run("click useItembtn4", "touch 300 700");
            Assert.NotNull(play.Line("12"));
            // Exactly one itemSelect effect plays.
            Assert.Single(play.Output.Split('\n'), l => l == "[audio] effect itemSelect");
            Assert.False(jsGameManager.useItem_4);
        }
    }

    [Fact]
    public void ArcadePullsTheBoardIntoViewAndStepsItDownOnATimer()
    {
        using (var play = new Play())
        {
            // Arcade level 1 stage 1 uses the build's own map; 1.6 s after the start the board is
            // still coming into view.
            play.Boot().Run("click Btn2_arcade", "click topBtn1", "click btn_0", "click startBtn", "wait 1.6");
            Assert.False(play.Game.isStart);
            play.Run("wait 1.1");
            Assert.True(play.Game.isStart);
            // Once play starts, the lowest bubble sits at y 650.
            Assert.Equal(650, play.Game.lastBubble.transform.localPosition.y, 1);
            // The first timer step falls between 7.8 and 8.0 s after this point.
            play.Run("wait 7.8");
            Assert.DoesNotContain("arcadeBubbleDown", play.Output);
            play.Run("wait 0.2");
            Assert.Contains("arcadeBubbleDown", play.Output);
            // One step lowers the lowest bubble by D to about 588.4, and 8 s more bring a second
            // step.
            Assert.Equal(650 - D, play.Game.lastBubble.transform.localPosition.y, 1);
            play.Run("wait 8");
            Assert.Equal(650 - 2 * D, play.Game.lastBubble.transform.localPosition.y, 1);
        }
    }

    [Fact]
    public void AMapWithNoEmptyRowDrawsFromAllItsKinds()
    {
        // Forty rows, the arcade map's full height, with every cell filled by alternating 1s and
        // 2s.
        var rows = Enumerable.Range(0, 40).Select(r => r % 2 == 0 ? "121212121" : "21212121").ToArray();
        using (var play = new Play(p => p.Map("Map/arcade/level1", rows)))
        {
            play.Boot().Start("arcade", 1, 1);
            // At least one of the loaded and next bubbles is a 2.
            Assert.Contains(2, new[] { Play.Loaded, Play.Next });
        }
    }

    [Fact]
    public void PauseResumesReplaysOrGoesToTheList()
    {
        // Tries each pause choice in turn: resume, replay and list.
        using (var play = new Play(p => Ready(p)))
        {
            play.Boot().Start("puzzle", 1, 2).Run("click pauseBtn");
            Assert.Equal(GAME.PAUSE, js_gamePlay.gameStage);
            Assert.NotNull(play.Line("resumeBtn"));
            play.Run("click resumeBtn");
            Assert.Equal(GAME.PLAY, js_gamePlay.gameStage);
            Assert.Null(Play.Find("08_Panel_Pause"));
            play.Run("click pauseBtn", "click replayBtn");
            Assert.Equal(STATE.ITEM_SELECT, jsGameManager.state);
            play.Run("click startBtn", "wait 2.5", "click pauseBtn", "click listBtn");
            Assert.Equal(STATE.STAGE_SELECT, jsGameManager.state);
            // Going to the list removes the board and shows the banner ad.
            Assert.Null(Play.Find("bubble_0_0"));
            Assert.Contains("[ads] show banner", play.Output);
        }
    }

    [Fact]
    public void TheTutorialWalksItsStepsOnTheFirstPlayOfTheFirstStage()
    {
        // No tutorial.txt is written, so the first play of stage 1 starts the tutorial and creates
        // the file.
        using (var play = new Play())
        {
            play.Boot().Start("puzzle", 1, 1);
            Assert.True(js_gamePlay.isTutorial);
            Assert.True(play.Has("tutorial.txt"));
            Assert.Equal("changeBubbleBtn [disabled button]", play.Line("changeBubbleBtn"));
            // A free shot during the tutorial's first step is not counted.
            play.Run("touch 300 700", "release", "wait 1");
            Assert.Equal(0, js_gamePlay.totalShotScore);

            // The first tutorialBtn step ends with the score at 600, and the next brings it to
            // 1200, 600 a step.
            play.Run("click tutorialBtn", "wait 1.5");
            Assert.Equal(600, js_gamePlay.score);
            play.Run("wait 3.5", "click tutorialBtn", "wait 1.5");
            Assert.Equal(1200, js_gamePlay.score);
            int loaded = Play.Loaded, next = Play.Next;
            // This step swaps the loaded and next bubbles.
            play.Run("click tutorialBtn");
            Assert.Equal(next, Play.Loaded);
            play.Run("click tutorialBtn");
            Assert.NotNull(play.Line("buyBtn"));
            // The buy step leaves 0 in Data.txt and marks item 1 as held.
            play.Run("click tutorialBtn");
            Assert.Equal("0", play.File("Data.txt").Trim());
            Assert.True(jsGameManager.useItem_1);
            // The last step loads the bomb and ends the tutorial, which enables the swap button
            // again.
            play.Run("click tutorialBtn", "wait 1");
            Assert.Equal(new Vector3(272, 64, 1), play.Game.tutorialPanel.GetComponent<js_tutorial>().txt.transform.localScale);
            Assert.Equal("shotBubble sprite=bubble_11", play.Line("shotBubble"));
            Assert.False(js_gamePlay.isTutorial);
            Assert.Equal("changeBubbleBtn [button]", play.Line("changeBubbleBtn"));
            play.Run("wait 3");
            Assert.Null(play.Line("tutorialBtn"));
            play.Shoot(300, 700);
            // The shot after the tutorial brings totalShotScore to 3.
            Assert.Equal(1, js_gamePlay.totalShotScore - 2);
        }
    }

    [Fact]
    public void ArcadePullsTheBoardDownWhenItsLowestRowIsCleared()
    {
        // Rows 0 and 2 are 2s and rows 1 and 3 are 1s. The loaded 1 meets the lowest row.
        using (var play = new Play(p => p.Map("Map/arcade/level1", "222222222", "11111111", "222222222", "11111111")))
        {
            play.Boot().Start("arcade", 1, 1);
            Assert.Equal(1, Play.Loaded);
            var wall = Play.Find("wall_top").transform;
            play.Run("touch 300 700", "release");
            bool waited = false;
            for (int i = 0; i < 100; i++)
            {
                play.Run("wait 0.02");
                // isShot must become true at some point during the 2 s and be false again by the
                // end.
                waited |= play.Game.isShot;
            }
            // The 1s of the lowest row pop; the board comes down until row 2 sits at 650.
            Assert.True(waited);
            Assert.False(play.Game.isShot);
            Assert.Equal(650, play.Game.lastBubble.transform.localPosition.y, 1);
            // 650 + 10 + 35.55 + 2 × 61.57 ≈ 818.7.
            Assert.Equal(650 + 10 + 35.55f + 2 * D, wall.localPosition.y, 1);
            Assert.Equal(1, js_gamePlay.totalShotScore);
        }
    }
}
