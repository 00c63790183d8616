/*
 * Follows the shop, the more-games page, sign-in and audio through the messages they log and the
 * files and statics they change. The store answers unpaid unless AnswerPaidForTest is called, and
 * sign-in reports that Play services are absent. Each test checks what the game does with those
 * answers: what it shows, what it saves and which screen it returns to.
 */
using UnityEngine;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void TheShopAsksTheStoreWhichAnswersUnpaid()
    {
        using (var play = new Play(p => p.Write("Data.txt", "100\n")))
        {
            play.Boot().Run("click Btn3_shop", "click buyBtn1");
            // An unpaid answer shows an error and leaves coins, Data.txt and the purchase flag as
            // they were.
            Assert.Contains("[store] buy coin pack 1: unpaid", play.Output);
            Assert.Equal("txt \"error.\"", play.Line("txt"));
            Assert.Equal(100, jsGameManager.myCoin);
            Assert.Equal("100", play.File("Data.txt").Trim());
            Assert.False(jsGameManager.isPurchase);
            play.Run("click btn_confirm");
            Assert.Equal(STATE.MENU, jsGameManager.state);
            Assert.Null(Play.Find("05_Panel_shop"));

            // From item select, addCoin replaces that panel with the shop, and Escape brings item
            // select back.
            play.Run("click Btn1_puzzle", "click topBtn1", "click btn_0", "click addCoin");
            Assert.NotNull(play.Line("buyBtn5"));
            Assert.Null(Play.Find("04_Panel_SelectItem"));
            play.Run("key Escape");
            Assert.Equal(STATE.ITEM_SELECT, jsGameManager.state);
            Assert.NotNull(Play.Find("04_Panel_SelectItem"));
            // After start, addCoin no longer opens the shop.
            play.Run("click startBtn", "click addCoin");
            Assert.Null(Play.Find("05_Panel_shop"));
        }
    }

    [Fact]
    public void APaidAnswerAddsThePacksCoinsAndSavesThem()
    {
        using (var play = new Play(p => p.Write("Data.txt", "100\n")))
        {
            StoreManager.AnswerPaidForTest(true);
            // Pack 4 adds 5600 - 100 = 5500 coins, which are saved and shown at once.
            play.Boot().Run("click Btn1_puzzle", "click topBtn1", "click btn_0", "click addCoin", "click buyBtn4");
            Assert.Equal("txt \"purchase complete\"", play.Line("txt"));
            Assert.Equal("5600", play.File("Data.txt").Trim());
            Assert.Equal("myCoin \"5600\"", play.Line("myCoin"));
        }
    }

    [Fact]
    public void MoreGamesShowsFourBannersAndOpensTheirStorePages()
    {
        using (var play = new Play())
        {
            play.Boot().Run("click Btn5_moregames");
            var shown = new System.Collections.Generic.HashSet<string>();
            // Each banner line ends with a file name after '='. The four names must differ, and
            // all come from the default list.
            for (int i = 0; i < 4; i++) shown.Add(play.Line("banner" + i).Split('=')[1].Trim());
            Assert.Equal(4, shown.Count);
            Assert.Subset(new System.Collections.Generic.HashSet<string>(Moregames.MoregameManager.default_file), shown);

            play.Run("click btn2");
            // targetNum maps banner slot 2 to a game index, and the banner's file and the opened
            // URL both come from that index.
            int game = MoregamesScreen.targetNum[2];
            Assert.Equal(Moregames.MoregameManager.default_file[game], play.Line("banner2").Split('=')[1].Trim());
            Assert.Contains("open the store page of " + Moregames.MoregameManager.default_url[game], play.Output);
            play.Run("click more");
            Assert.Contains("open the store search page", play.Output);
            // Both start and Escape close the page and return to the menu.
            play.Run("click start");
            Assert.Null(Play.Find("MoreGames"));
            Assert.Equal(STATE.MENU, jsGameManager.state);
            play.Run("click Btn5_moregames", "key Escape");
            Assert.Null(Play.Find("MoreGames"));
        }
    }

    [Fact]
    public void SignInGoesThroughTheDeviceClientAndShowsTheAnswer()
    {
        using (var play = new Play())
        {
            play.Boot();
            // Set to 1 before the click, the flag is reset to 0 when sign-in fails. The login
            // window then stays up, with no already-signed-in notice.
            jsGameManager.nGPGSLogin = 1;
            play.Run("click Btn6_GGlogin");
            Assert.Contains("[GPGS] sign-in: no Play services on this machine", play.Output);
            Assert.Equal(0, jsGameManager.nGPGSLogin);
            Assert.NotNull(play.Line("GPGSlogin"));
            Assert.Null(play.Line("GPGSalready"));
        }
    }

    [Fact]
    public void MusicAndEffectsPlayThroughTheirSourcesWithEachClipLoadedOnce()
    {
        using (var play = new Play())
        {
            play.Boot();
            Assert.Contains("[audio] play PLAY2ROUND_LIBRARY_CASUAL_2 (loop)", play.Output);
            play.Run("click Btn1_puzzle", "click closeBtn");
            Assert.Contains("[audio] effect menuBtn", play.Output);
            // Clip index 12 is menuBtn, and a second request returns the same object, so the clip
            // is loaded once.
            var clip = jsAudioManager.GetAudioClip(12);
            Assert.Equal("menuBtn", clip.name);
            Assert.Same(clip, jsAudioManager.GetAudioClip(12));
            // With sound turned off, menu clicks log no effect.
            play.Run("click Btn4_option", "click optionBtn2");
            play.Clear();
            play.Run("click closeBtn", "click Btn1_puzzle");
            Assert.DoesNotContain("[audio] effect", play.Output);
        }
    }
}
