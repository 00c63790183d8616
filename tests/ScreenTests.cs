/*
 * Drives the game in-process through its screens by boot, scripted clicks, keys, touches and
 * waits. It then checks the state enum, shown lines, save files and logged output. Each test
 * builds a new Play, often seeding save files first, and menu input has no effect until Boot
 * finishes. Screens are followed from the menu through level, stage and item select into play,
 * with Escape or a close button stepping back one screen each time. The exit test instead runs the
 * game as a separate host process and judges it by its output and exit code.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void MenuButtonsOpenTheirScreensOnlyAfterLoading()
    {
        using (var play = new Play())
        {
            // Clicks made in the first second, while loading still runs, open nothing.
            play.Run("wait 1", "click Btn1_puzzle");
            Assert.Null(Play.Find("02_Panel_SelectLevel"));
            play.Boot();

            play.Run("click Btn2_arcade");
            Assert.Equal("arcade", jsGameManager.selectedMode);
            Assert.NotNull(Play.Find("02_Panel_SelectLevel"));
            // Escape returns to the menu, so each button is pressed from there.
            play.Run("key Escape", "click Btn1_puzzle");
            Assert.Equal(STATE.LEVEL_SELECT, jsGameManager.state);
            Assert.Equal("puzzle", jsGameManager.selectedMode);
            play.Run("key Escape", "click Btn3_shop");
            Assert.NotNull(Play.Find("buyWindow"));
            play.Run("click closeBtn", "click Btn4_option");
            Assert.Equal(STATE.OPTION, jsGameManager.state);
            play.Run("key Escape", "click Btn5_moregames");
            Assert.NotNull(Play.Find("MoreGames"));
            play.Run("key Escape", "click Btn6_GGlogin", "click Btn7_GGLeaderBoard", "click Btn8_GGArchive",
                "click Btn9_Share", "click Btn10_FBPanPage", "click Btn11_GameReview");
            Assert.NotNull(Play.Find("GPGSlogin"));
            Assert.Contains("[GPGS] show leaderboards", play.Output);
            Assert.Contains("[GPGS] show achievements", play.Output);
            Assert.Contains("[store] share", play.Output);
            Assert.Contains("[OpenURL] https://www.facebook.com/examplegamespage", play.Output);
            Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.bubbleland", play.Output);

            // Escape on the menu itself opens the exit pop-up.
            play.Run("key Escape");
            Assert.NotNull(Play.Find("gameExitPop"));
            Assert.Empty(EngineLoop.Errors);
        }
    }

    [Fact]
    public void TheExitPopUpsYesQuitsTheProgram()
    {
        // A unique temporary folder serves as the host's save directory and is deleted with its
        // contents afterwards.
        var save = Path.Combine(Path.GetTempPath(), "game-exit-" + System.Guid.NewGuid().ToString("N"));
        var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Host.dll") + " " + save)
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        };
        using (var host = Process.Start(start))
        {
            // The whole script is written and the input closed, so the host sees the end of its
            // input after the last command.
            host.StandardInput.Write("wait 4\nkey Escape\nshow\nclick yesBtn\nshow\n");
            host.StandardInput.Close();
            // Reading to the end before WaitForExit keeps a full output pipe from stalling the
            // host.
            var output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            Assert.Contains("yesBtn [button]", output);
            // The menu button is listed at most once, so the show after yes printed no menu again.
            Assert.Equal(output.IndexOf("Btn1_puzzle [button]"), output.LastIndexOf("Btn1_puzzle [button]"));
            Assert.NotEqual(0, host.ExitCode);
        }
        Directory.Delete(save, true);
    }

    [Fact]
    public void OptionsToggleSaveAndShowTheirSetting()
    {
        using (var play = new Play())
        {
            // Turning music off writes 0 on the first line of option.txt and stops the menu music.
            play.Boot().Run("click Btn4_option", "click optionBtn1");
            Assert.False(jsGameManager.isBgm);
            Assert.Equal("bgm_btn_img sprite=option_but_1", play.Line("bgm_btn_img"));
            Assert.StartsWith("0\n1\n1\n", play.File("option.txt"));
            Assert.Contains("[audio] stop PLAY2ROUND_LIBRARY_CASUAL_2", play.Output);

            play.Run("click optionBtn2");
            Assert.Equal("sound_btn_img sprite=option_but_1", play.Line("sound_btn_img"));
            play.Clear();
            // Sound is off by now, so this click plays no effect.
            play.Run("click optionBtn3");
            Assert.DoesNotContain("[audio] effect", play.Output);
            Assert.Equal("blind_btn_img sprite=option_but_1", play.Line("blind_btn_img"));
            Assert.Equal("0\n0\n0\n0\n0\n", play.File("option.txt"));

            // While the help image is up, the music button is ignored; once helpCloseBtn closes
            // it, the same button turns music back on.
            play.Run("click optionBtn4");
            Assert.NotNull(play.Line("helpImg"));
            play.Run("click optionBtn1");
            Assert.False(jsGameManager.isBgm);
            play.Run("click helpCloseBtn");
            Assert.Null(play.Line("helpImg"));
            play.Run("click optionBtn1");
            Assert.True(jsGameManager.isBgm);
            Assert.Contains("[audio] play PLAY2ROUND_LIBRARY_CASUAL_2", play.Output);
            play.Run("click closeBtn");
            Assert.Equal(STATE.MENU, jsGameManager.state);
            // Escape leaves the options screen as closeBtn does and removes its panel.
            play.Run("click Btn4_option", "key Escape");
            Assert.Equal(STATE.MENU, jsGameManager.state);
            Assert.Null(Play.Find("03_Panel_Option"));
        }
    }

    [Fact]
    public void LevelSelectShowsTotalsUnlocksAndScrolls()
    {
        using (var play = new Play(p => p.Level(1, "3_500_0_0_1", "2_300_0_1_0")))
        {
            // Level 1 records give 3 + 2 stars, shown as 5/300, and 500 + 300 points, shown as
            // 800; with two clears, level 2 stays locked.
            play.Boot().Run("click Btn1_puzzle");
            Assert.Equal("star1 \"5/300\"", play.Line("star1"));
            Assert.Equal("score1 \"800\"", play.Line("score1"));
            Assert.Equal("topBtn2 [disabled button]", play.Line("topBtn2"));
            Assert.Equal("lock1 sprite=select_top_1", play.Line("lock1"));

            // The drag moves the list so that topBtn1 sits at y 210, and a click made while the
            // touch is held is ignored until release.
            play.Run("touch 320 500", "drag 320 600", "wait 0.1");
            Assert.Equal(210, Play.Find("topBtn1").transform.localPosition.y, 0);
            play.Run("click topBtn1");
            Assert.Equal(STATE.LEVEL_SELECT, jsGameManager.state);
            play.Run("release", "click topBtn1");
            Assert.Equal(STATE.STAGE_SELECT, jsGameManager.state);
            play.Run("click closeBtn");
            Assert.Equal(STATE.LEVEL_SELECT, jsGameManager.state);
            play.Run("click closeBtn");
            Assert.Equal(STATE.MENU, jsGameManager.state);

            // Arcade shows a coming-soon notice but the same lock sprites, and its first level is
            // stored as "100".
            play.Run("click Btn2_arcade");
            Assert.NotNull(play.Line("comingSoon"));
            Assert.Equal("lock1 sprite=select_top_1", play.Line("lock1"));
            play.Run("click topBtn1");
            Assert.Equal("100", jsGameManager.selectedLevel);
        }
    }

    [Theory]
    [InlineData(99, false)]
    [InlineData(100, true)]
    public void ALevelOpensWhenTheLevelBeforeHasAHundredClears(int clears, bool open)
    {
        // Each record counts as one clear. 99 keep level 2 locked and 100 open it, for puzzle
        // level 1 and arcade level 100 alike. Level 3 stays locked because level 2 has no records.
        var records = new string[clears];
        for (int i = 0; i < clears; i++) records[i] = "1_100_1_0_0";
        using (var play = new Play(p => { p.Level(1, records); p.Level(100, records); }))
        {
            play.Boot().Run("click Btn1_puzzle");
            Assert.Equal(open, Play.Get<UIButton>("topBtn2").isEnabled);
            Assert.Equal(open ? "lock2 sprite=select_top_2" : "lock2 sprite=lock_top", play.Line("lock2"));
            Assert.False(Play.Get<UIButton>("topBtn3").isEnabled);
            play.Run("key Escape", "click Btn2_arcade");
            Assert.Equal(open, Play.Get<UIButton>("topBtn2").isEnabled);
        }
    }

    [Fact]
    public void StageSelectLocksLaterStagesAndScrollsToTheFirstUnplayed()
    {
        var records = new string[30];
        // Stars cycle 1, 2, 3 over stages 1 to 30, so btn_30, the 31st stage, is the first
        // unplayed one and btn_31 stays locked.
        for (int i = 0; i < 30; i++) records[i] = (i % 3 + 1) + "_100_0_0_1";
        using (var play = new Play(p => p.Level(1, records)))
        {
            play.Boot().Run("click Btn1_puzzle", "click topBtn1");
            var first = Play.Get<js_stageSelectBtn>("btn_30");
            Assert.Equal("stage_select_light", first.bg.spriteName);
            Assert.True(Play.Get<UIButton>("btn_30").isEnabled);
            Assert.False(Play.Get<UIButton>("btn_31").isEnabled);
            Assert.Equal("level_progress_star_1", Play.Get<js_stageSelectBtn>("btn_2").star.spriteName);
            Assert.Equal("level_progress_star_3", Play.Get<js_stageSelectBtn>("btn_1").star.spriteName);
            // Row 7 of the grid, one row below the top: the grid moved up by 6 rows of 210.
            Assert.Equal(220 + 6 * 210, Play.Find("btn_0").transform.localPosition.y, 0);
            Assert.NotNull(play.Line("btn_30"));

            float before = Play.Find("btn_0").transform.localPosition.y;
            // A drag of -100 in screen y moves the grid by -100.
            play.Run("touch 100 500", "drag 100 400", "wait 0.1", "release");
            Assert.Equal(before - 100, Play.Find("btn_0").transform.localPosition.y, 0);
            float thumb = Play.Find("scroll").transform.localPosition.y;
            // At x 623 the thumb's screen y is its local y plus 533, and dragging it down 100
            // moves it 100.
            play.Run("touch 623 " + (thumb + 533), "drag 623 " + (thumb + 433), "wait 0.1", "release");
            Assert.Equal(thumb - 100, Play.Find("scroll").transform.localPosition.y, 0);
            // The thumb's ends, 222 and -332, show the grid's ends.
            play.Run("touch 623 " + (thumb + 433), "drag 623 1060", "wait 0.1", "release");
            // Dragging the thumb far past either end clamps the grid at its top, 220, or its
            // bottom, 4841.573.
            Assert.Equal(220, Play.Find("btn_0").transform.localPosition.y, 0);
            play.Run("touch 623 755", "drag 623 10", "wait 0.1", "release");
            Assert.Equal(4841.573f, Play.Find("btn_0").transform.localPosition.y, 0);

            // Button indexes start at 0, so btn_2 opens stage 3.
            play.Run("click btn_2");
            Assert.Equal(STATE.ITEM_SELECT, jsGameManager.state);
            Assert.Equal("stageNumTxt \"3\"", play.Line("stageNumTxt"));
            play.Run("click closeBtn");
            Assert.Equal(STATE.STAGE_SELECT, jsGameManager.state);
            play.Run("key Escape");
            Assert.Equal(STATE.LEVEL_SELECT, jsGameManager.state);
        }
    }

    [Fact]
    public void ItemSelectTotalsPricesAndChargesThemAtStart()
    {
        using (var play = new Play(p => { p.Write("Data.txt", "500\n"); p.Level(1, "2_100_0_1_0"); p.Write("tutorial.txt", "0"); }))
        {
            play.Boot().Run("click Btn1_puzzle", "click topBtn1", "click btn_0");
            Assert.Equal("star2 sprite=star_big_1", play.Line("star2"));
            Assert.Equal("star3 sprite=star_big_2", play.Line("star3"));
            // Slots 3 and 4 cost 300 each. Their 600 total is more than the 500 coins, so start is
            // refused and nothing is charged.
            play.Run("click itemBtn3", "click itemBtn4");
            Assert.Equal("PriceTotalTxt \"600\"", play.Line("PriceTotalTxt"));
            play.Run("click startBtn");
            Assert.Contains("txt \"not enough coin\"", play.Show());
            Assert.Equal("500", play.File("Data.txt").Trim());
            // The 300 total with useItem_2 set and useItem_3 clear means only slot 3 is chosen, so
            // the refused pair did not survive the refusal.
            play.Run("click btn_no", "click itemBtn3");
            Assert.Equal("PriceTotalTxt \"300\"", play.Line("PriceTotalTxt"));
            // Slots 1, 2, 3, 4 own the play items 4, 1, 2, 3.
            Assert.True(jsGameManager.useItem_2);
            Assert.False(jsGameManager.useItem_3);

            // Slot 3 off and slot 1 on leaves 200, which start charges: 500 - 200 = 300 is saved
            // and the ready state begins.
            play.Run("click itemBtn3", "click itemBtn1");
            Assert.Equal("PriceTotalTxt \"200\"", play.Line("PriceTotalTxt"));
            play.Run("click startBtn");
            Assert.Equal("300", play.File("Data.txt").Trim());
            Assert.Equal(STATE.GAME_READY, jsGameManager.state);
            Assert.True(jsGameManager.useItem_4);
        }
    }

    [Fact]
    public void TheReviewPopUpGivesAThousandCoins()
    {
        // With getReview.txt present, the item screen opens the review pop-up.
        using (var play = new Play(p => p.Write("getReview.txt", "0")))
        {
            play.Boot().Run("click Btn1_puzzle", "click topBtn1", "click btn_0");
            Assert.NotNull(play.Line("reviewTxt"));
            // Slot clicks under the pop-up add nothing to the total.
            play.Run("click itemBtn1");
            Assert.Equal("PriceTotalTxt \"0\"", play.Line("PriceTotalTxt"));
            // Yes adds 1000 to a new save's 0 coins, replaces getReview.txt with review.txt and
            // updates the coin label.
            play.Run("click btn_yes");
            Assert.Equal("1000", play.File("Data.txt").Trim());
            Assert.True(play.Has("review.txt"));
            Assert.False(play.Has("getReview.txt"));
            Assert.Null(play.Line("reviewTxt"));
            Assert.Equal("myCoin \"1000\"", play.Line("myCoin"));
        }
    }

    [Fact]
    public void TheReadyAnimationEndsAndPlayBegins()
    {
        using (var play = new Play(p => p.Write("tutorial.txt", "0")))
        {
            // One second after start the ready animation still holds; 0.6 s later play begins on
            // stage 1 with the bubble grid built.
            play.Boot().Run("click Btn1_puzzle", "click topBtn1", "click btn_0", "click startBtn", "wait 1");
            Assert.Equal(STATE.GAME_READY, jsGameManager.state);
            Assert.Null(Play.Find("07_Panel_gamePlay"));
            play.Run("wait 0.6");
            Assert.Equal(STATE.GAME_PLAY, jsGameManager.state);
            Assert.Equal(GAME.PLAY, js_gamePlay.gameStage);
            Assert.Equal("curStage \"1\"", play.Line("curStage"));
            Assert.NotNull(play.Line("bubble_0_0"));
        }
    }
}
