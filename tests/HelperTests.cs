/*
 * Checks three smaller behaviours on a fresh game: the loading title's frame order, the exit
 * pop-up's no button, and the back key during play.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void SpriteAnimationRunsTheLoadingTitleForwardAndBack()
    {
        using (var play = new Play())
        {
            var frames = new List<string>();
            // Sixty steps of 0.02 s cover 1.2 s of loading. Only changes of sprite are kept, so
            // each entry is one frame.
            for (int i = 0; i < 60; i++)
            {
                play.Run("wait 0.02");
                string name = Play.Get<UISprite>("titleImg").spriteName;
                if (frames.Count == 0 || frames[frames.Count - 1] != name) frames.Add(name);
            }
            Assert.Equal(new[] { "title_1", "title_2", "title_3", "title_4", "title_3", "title_2", "title_1", "title_2", "title_3" },
                frames.GetRange(0, 9));
        }
    }

    [Fact]
    public void TheExitPopUpsNoButtonSetsItInactive()
    {
        using (var play = new Play())
        {
            play.Boot().Run("key Escape");
            Assert.NotNull(play.Line("noBtn"));
            play.Run("click noBtn");
            Assert.Null(play.Line("noBtn"));
            Assert.False(Play.Get<jsGameManager>("GameManager").gameExitPop.activeSelf);
        }
    }

    [Fact]
    public void TheBackKeyPressesThePauseButtonInPlay()
    {
        using (var play = new Play(p => p.Write("tutorial.txt", "0")))
        {
            // tutorial.txt is written in prepare so stage 1 starts without the tutorial, and
            // Escape then reaches the pause panel.
            play.Boot().Start("puzzle", 1, 1).Run("key Escape");
            Assert.Equal(GAME.PAUSE, js_gamePlay.gameStage);
            Assert.NotNull(play.Line("resumeBtn"));
        }
    }
}
