/*
 * Drives the save-record logic by sending messages to the DataManager object after boot. It then
 * reads the stage's line in Data1.txt and the static totals on jsDataManager. Each Play seeds
 * level files before Boot, and Data can only find its object once Boot has run.
 */
using UnityEngine;
using Xunit;

public class RecordTests
{
    /// <summary>
    /// Sets the selected level and stage, both as strings, that the record messages act on, and
    /// returns the object those messages are sent to.
    /// </summary>
    static GameObject Data(string level, string stage)
    {
        jsGameManager.selectedLevel = level;
        jsGameManager.selectedStage = stage;
        return Play.Find("DataManager");
    }

    [Fact]
    public void BestScoreAddsOnlyTheGainAndKeepsTheBetterRecord()
    {
        using (var play = new Play(p => p.Level(1, "3_100_0_0_1", "2_500_0_1_0")))
        {
            play.Boot();
            var data = Data("1", "2");
            jsGameManager.selectedMode = "puzzle";
            js_gamePlay.totalShotScore = 40;
            data.SendMessage("setBestScore", 300);
            // One star from 40 shots and a lower score: the stored 2 stars and 500 stay.
            Assert.Equal("2_500_0_1_0", play.File("Data1.txt").Split('\n')[1]);
            Assert.Equal(5, jsDataManager.stageTotalStar1);
            Assert.Equal(600, jsDataManager.stageTotalScore1);

            // With 10 shots and 800 points the record rises to 3 stars, and the totals gain only
            // the difference: 5 + 1 = 6 stars and 600 + 300 = 900 points.
            js_gamePlay.totalShotScore = 10;
            data.SendMessage("setBestScore", 800);
            Assert.Equal("3_800_0_1_0", play.File("Data1.txt").Split('\n')[1]);
            Assert.Equal(6, jsDataManager.stageTotalStar1);
            Assert.Equal(900, jsDataManager.stageTotalScore1);
            Assert.Equal(2, jsDataManager.stageClear1);

            // A setClear of 1 leaves the record alone, while 3 sets its last field and reports the
            // stage achievement.
            data.SendMessage("setClear", 1);
            Assert.Equal("3_800_0_1_0", play.File("Data1.txt").Split('\n')[1]);
            data.SendMessage("setClear", 3);
            Assert.Equal("3_800_0_1_1", play.File("Data1.txt").Split('\n')[1]);
            Assert.Contains("[GPGS] achievement puzzle stage 2", play.Output);
        }
    }

    [Fact]
    public void StarAchievementsSendTheHighestTierCrossed()
    {
        using (var play = new Play(p => p.Level(1, "3_100_0_0_1", "3_100_0_0_1", "3_100_0_0_1", "3_100_0_0_1", "3_100_0_0_1",
            "3_100_0_0_1", "3_100_0_0_1", "3_100_0_0_1", "3_100_0_0_1", "2_100_0_1_0")))
        {
            play.Boot();
            // Nine records of 3 stars plus one of 2 give 29.
            Assert.Equal(29, jsDataManager.TotalStar);
            var data = Data("1", "1");
            jsDataManager.stageTotalStar2 = 26;
            data.SendMessage("checkTotalStar");
            Assert.Contains("[GPGS] achievement stars tier 2", play.Output);
            Assert.DoesNotContain("tier 1", play.Output);
            // Clearing the output lets the second check show that a tier already sent is not sent
            // again.
            play.Clear();
            data.SendMessage("checkTotalStar");
            Assert.DoesNotContain("achievement stars", play.Output);
        }
    }
}
