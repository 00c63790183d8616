/*
 * Checks the path from launch to the menu: the loading dots, a run counter in option.txt and the
 * more-games page it opens once. It also covers save files made on a first run and read on the
 * next, and the Korean agreement windows. Files written or copied into a Play before Boot act as
 * an earlier run's save.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLightsTheDotsThenGoesToTheMenuAfterThreeSeconds()
    {
        using (var play = new Play())
        {
            // Dot 1 lights by 0.3 s and dot 2 by 0.9 s. Loading still runs at 2.9 s, and by 3.9 s
            // the menu has replaced the dots.
            play.Run("wait 0.3");
            Assert.NotNull(play.Line("dot1"));
            Assert.Null(play.Line("dot2"));
            play.Run("wait 0.6");
            Assert.NotNull(play.Line("dot2"));
            play.Run("wait 2");
            Assert.Equal(STATE.LOAD, jsGameManager.state);
            play.Run("wait 1");
            Assert.Equal(STATE.MENU, jsGameManager.state);
            Assert.Null(play.Line("dot1"));
            Assert.NotNull(play.Line("Btn1_puzzle"));
            Assert.Contains("[audio] play PLAY2ROUND_LIBRARY_CASUAL_2", play.Output);
        }
    }

    [Theory]
    [InlineData("1\n1\n1\n2\n0\n", "menu")]
    [InlineData("1\n1\n1\n3\n0\n", "more")]
    [InlineData("1\n1\n1\n3\n1\n", "menu")]
    [InlineData("1\n1\n1\n", "menu")]
    public void TheFourthRunOpensTheMoreGamesPageOnce(string options, string page)
    {
        using (var play = new Play(p => p.Write("option.txt", options)))
        {
            play.Boot();
            Assert.Equal(page == "more", Play.Find("MoreGames") != null);
            Assert.Equal(page == "menu", jsGameManager.state == STATE.MENU);
            if (page == "more") Assert.Equal("1", play.File("option.txt").Split('\n')[4].Trim());
            Assert.Empty(EngineLoop.Errors);
        }
    }

    [Fact]
    public void SaveFilesAreMadeOnTheFirstRunAndReadOnLaterRuns()
    {
        using (var play = new Play())
        {
            // A first boot writes 0 coins, 3 of each of four items, default options and 100 lines
            // in Data101.txt.
            play.Boot();
            Assert.Equal("0", play.File("Data.txt").Trim());
            Assert.Equal("3\n3\n3\n3\n", play.File("ItemData.txt"));
            Assert.Equal(new[] { 3, 3, 3, 3 }, jsDataManager.itemCount);
            Assert.Equal("1\n1\n1\n0\n", play.File("option.txt"));
            Assert.Equal(100, play.File("Data101.txt").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);

            play.Write("Data.txt", "1234\n");
            play.Level(1, "3_500_0_0_1", "2_300_0_1_0");
            play.Level(100, "1_900_1_0_0");
            play.Write("option.txt", "0\n1\n1\n5\n1\n");
            // A second Play receives copies of the first one's files, as a later launch would.
            using (var next = new Play(p => CopyAll(play.Save, p.Save)))
            {
                next.Boot().Run("click Btn1_puzzle");
                Assert.Equal("\"1234\"", next.Line("myCoin").Substring("myCoin ".Length));
                // The run count goes from 5 to 6 and the other options are kept, so the first
                // line's 0 leaves music off.
                Assert.Equal("0\n1\n1\n6\n1\n", next.File("option.txt"));
                Assert.False(jsGameManager.isBgm);
                Assert.Equal(2, jsDataManager.stageClear1);
                // Best scores come from level 1 for puzzle and level 100 for arcade, and stars
                // total 3 + 2 + 1 = 6.
                Assert.Equal(500, jsDataManager.PuzzleBestScore);
                Assert.Equal(900, jsDataManager.AcadeBestScore);
                Assert.Equal(6, jsDataManager.TotalStar);
                Assert.Contains("star1 \"5/300\"", next.Show());
                Assert.Contains("score1 \"800\"", next.Show());
            }
        }
    }

    /// <summary>
    /// Copies only top-level files, overwriting any of the same name in the target.
    /// </summary>
    static void CopyAll(string from, string to)
    {
        foreach (var file in System.IO.Directory.GetFiles(from))
            System.IO.File.Copy(file, System.IO.Path.Combine(to, System.IO.Path.GetFileName(file)), true);
    }

    [Fact]
    public void AKoreanDeviceShowsTheCommissionAndTheAgreementsUntilAccepted()
    {
        // Under a Korean LC_ALL the commission label and two agreement windows appear, and each
        // okBtn saves a file and moves on. The variable is cleared in finally so that later tests
        // run without it.
        Environment.SetEnvironmentVariable("LC_ALL", "ko_KR.UTF-8");
        try
        {
            using (var play = new Play())
            {
                play.Boot();
                Assert.NotNull(play.Line("Commission"));
                Assert.NotNull(Play.Find("gameAgreeuse"));
                play.Run("click okBtn");
                Assert.True(play.Has("Agreeuse.txt"));
                Assert.Null(Play.Find("gameAgreeuse"));
                Assert.NotNull(Play.Find("gameAgreeperson"));
                play.Run("click okBtn");
                Assert.True(play.Has("Agreeperson.txt"));
                Assert.Null(Play.Find("gameAgreeperson"));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", null);
        }
    }
}
