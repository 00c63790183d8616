/*
 * Lists app screens, from loading through menus and selection to gameplay.
 */
using System;
[Serializable]
public enum STATE
{
   LOAD,
   MENU,
   OPTION,
   LEVEL_SELECT,
   STAGE_SELECT,
   ITEM_SELECT,
   GAME_READY,
   GAME_PLAY,
   GAME_END
}
