/*
 * Lists the game phases: playing, paused, won, lost and ended.
 */
using System;
[Serializable]
public enum GAME
{
   PLAY,
   PAUSE,
   WIN,
   LOSE,
   END
}
