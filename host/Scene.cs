// Unity's part, in code: builds the scene the scripts expect (the objects they find or compare by
// name, the scripts those names imply, the fields wired as the inspector would), and registers the
// prefabs with Resources. Positions are UI units; the play panel's origin is the screen's bottom
// left, the other panels are centred.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Host calls Build once, after EngineLoop.Reset and before EngineLoop.StartScene, so every object,
/// component and wired field below exists before any script's Start runs.
/// </summary>
public static class Scene
{
    /// <summary>The UI root scales UI units to world units as NGUI's UIRoot does for a 1066-high layout.</summary>
    public const float UiScale = 2f / 1066f;

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. A null parent
    /// leaves the object at the scene root, outside the UI Root's scaling. An inactive object is
    /// switched off before the caller adds any component to it.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        if (!active) go.SetActive(false);
        return go;
    }

    static UISprite Sprite(string name, GameObject parent, string spriteName, float x = 0, float y = 0)
    {
        // The sprite goes on a new object named name, and spriteName picks its image, which
        // Host.Show prints as sprite=.
        var sprite = Make(name, parent, x, y).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    static UILabel Label(string name, GameObject parent, float x = 0, float y = 0)
    {
        return Make(name, parent, x, y).AddComponent<UILabel>();
    }

    /// <summary>
    /// UIButton goes on first and T beside it. Host.Click checks that UIButton's isEnabled and then
    /// sends OnClick to the whole object, so T is what handles the click. The name closeBtn recurs
    /// on several panels; the T passed here, not the name, decides which script handles each one.
    /// </summary>
    static GameObject Button<T>(string name, GameObject parent, float x = 0, float y = 0) where T : Component
    {
        var go = Make(name, parent, x, y);
        go.AddComponent<UIButton>();
        go.AddComponent<T>();
        return go;
    }

    /// <summary>A button whose click sends functionName to target.</summary>
    static void SendsOnClick(GameObject button, GameObject target, string functionName)
    {
        // The button must have been made with Button<UIButtonMessage>. Otherwise GetComponent
        // finds nothing and setting target throws a NullReferenceException.
        var message = button.GetComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = functionName;
    }

    static void SetPrivate(object target, string field, object value)
    {
        // GetField looks only at the runtime type's non-public instance fields. If the name is
        // misspelt or absent, GetField returns null and SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static TweenScale Bounce(GameObject panel)
    {
        // The panel grows from 90% to full size in 0.2 s. The tween starts disabled, so it does
        // not play when the scene starts. Callers ignore the returned tween.
        var tween = panel.AddComponent<TweenScale>();
        tween.from = new Vector3(0.9f, 0.9f, 1);
        tween.to = Vector3.one;
        tween.duration = 0.2f;
        tween.enabled = false;
        return tween;
    }

    public static void Build()
    {
        // Prefabs are registered before any object is made, so a Resources.Load from any script's
        // Start finds them.
        RegisterPrefabs();
        var gameManager = Make("GameManager", null);
        var root = Make("UI Root", null);
        // Scaling the root makes every UI unit 2/1066 world units, so a child at y = 533 sits 1
        // world unit up. Host.Show multiplies by 1 / UiScale to get UI units back.
        root.transform.localScale = new Vector3(UiScale, UiScale, UiScale);

        var gameBg = Sprite("gameBg", root, "game_bg").gameObject;

        // Loading screen.
        var loader = Make("0_Panel_loading", root);
        // The three dots sit 40 units apart, 200 below centre, and go with the title into
        // jsLoading's fields.
        var loading = loader.AddComponent<jsLoading>();
        loading.dot1 = Sprite("dot1", loader, "loading_dot", -40, -200).gameObject;
        loading.dot2 = Sprite("dot2", loader, "loading_dot", 0, -200).gameObject;
        loading.dot3 = Sprite("dot3", loader, "loading_dot", 40, -200).gameObject;
        var title = Sprite("titleImg", loader, "title_1", 0, 300);
        var titleFrames = title.gameObject.AddComponent<SpriteAnimation>();
        // SpriteAnimation keeps these settings in non-public fields, so they are set by
        // reflection: four frame names at 8 frames a second, played back and forth on a loop.
        SetPrivate(titleFrames, "spriteName", new[] { "title_1", "title_2", "title_3", "title_4" });
        SetPrivate(titleFrames, "frameRate", 8f);
        SetPrivate(titleFrames, "isPingpong", true);
        SetPrivate(titleFrames, "isLoop", true);
        loading.titleImg = title.gameObject;
        for (int i = 1; i <= 8; i++)
        {
            // x = -280 + i * 62 spaces the eight pieces 62 units apart, from -218 for i = 1 to 216
            // for i = 8. Each gets a 0.25 s "motion" clip whose end message is nextAni, the same
            // pattern as the bubble's "pop" clip naming animEnd.
            var ani = Sprite("loading_" + i, loader, "loading_" + i, -280 + i * 62, 0).gameObject;
            ani.AddComponent<jsLoadingAni>();
            ani.AddComponent<Animation>().AddClip("motion", 0.25f, "nextAni");
        }

        // Coin bar.
        var ui = Make("0_Panel_UI", root, 0, 500);
        // The coin bar sits 500 up from centre. Its label is wired into js_UI, while addCoin is a
        // js_UIBtn button with no field.
        ui.AddComponent<js_UI>().myCoin = Label("myCoin", ui, 100, 0);
        Button<js_UIBtn>("addCoin", ui, 200, 0);

        // Menu.
        var menu = Make("01_Panel_Menu", root);
        var jsMenu = menu.AddComponent<js_Menu>();
        string[] menuButtons = { "Btn1_puzzle", "Btn2_arcade", "Btn3_shop", "Btn4_option", "Btn5_moregames", "Btn6_GGlogin",
            "Btn7_GGLeaderBoard", "Btn8_GGArchive", "Btn9_Share", "Btn10_FBPanPage", "Btn11_GameReview" };
        // Eleven menu buttons form a column 50 units apart, from y = 250 for Btn1_puzzle down to
        // -250 for Btn11_GameReview.
        for (int i = 0; i < menuButtons.Length; i++) Button<js_MenuBtn>(menuButtons[i], menu, 0, 250 - i * 50);
        // revolt starts inactive, so Host.Click cannot reach its getBtn and closeBtn until
        // something activates it.
        jsMenu.revolt = Make("revolt", menu, active: false);
        Button<js_MenuBtn>("getBtn", jsMenu.revolt, -100, 0);
        Button<js_MenuBtn>("closeBtn", jsMenu.revolt, 100, 0);
        jsMenu.adPanel = Make("adPanel", menu);
        jsMenu.brickFreeBtn = Button<js_Menu_Ad>("brickFreeBtn", menu, 250, -350);
        // brickAni is a 1 s clip with no end message.
        jsMenu.brickFreeBtn.AddComponent<Animation>().AddClip("brickAni", 1f, null);

        // Options and help.
        var option = Make("03_Panel_Option", root);
        Bounce(option);
        // The four buttons sit at y = 200 - i * 80, which gives 120, 40, -40 and -120.
        for (int i = 1; i <= 4; i++) Button<js_OptionBtn>("optionBtn" + i, option, 0, 200 - i * 80);
        // GetChild(0) to GetChild(2) are optionBtn1 to optionBtn3, because Bounce added a
        // component, not a child. optionBtn4 gets no image.
        Sprite("bgm_btn_img", option.transform.GetChild(0).gameObject, "option_but_2");
        Sprite("sound_btn_img", option.transform.GetChild(1).gameObject, "option_but_2");
        Sprite("blind_btn_img", option.transform.GetChild(2).gameObject, "option_but_2");
        Button<js_OptionBtn>("closeBtn", option, 250, 400);
        // helpPanel is a child of the option panel and starts inactive; jsGameManager receives it
        // as helpPanel at the end of Build.
        var helpPanel = Make("helpPanel", option, active: false);
        Sprite("helpImg", helpPanel, "help");
        Button<js_OptionBtn>("helpCloseBtn", helpPanel, 250, 400);

        // Level select.
        var level = Make("02_Panel_SelectLevel", root);
        Bounce(level);
        var levelSelect = level.AddComponent<js_levelSelect>();
        for (int i = 1; i <= 8; i++)
        {
            // All eight top buttons sit at the panel's centre. The fields btnN, lockN, starN and
            // scoreN are looked up by name, so js_levelSelect needs a public field of each name
            // for every N from 1 to 8, or GetField returns null and SetValue throws.
            var top = Button<js_levelSelectBtn>("topBtn" + i, level);
            var t = typeof(js_levelSelect);
            t.GetField("btn" + i).SetValue(levelSelect, top.GetComponent<UIButton>());
            // Level 1 gets select_top_1, while levels 2 to 8 show lock_top.
            t.GetField("lock" + i).SetValue(levelSelect, Sprite("lock" + i, top, i == 1 ? "select_top_1" : "lock_top"));
            t.GetField("star" + i).SetValue(levelSelect, Label("star" + i, top, 0, -40));
            t.GetField("score" + i).SetValue(levelSelect, Label("score" + i, top, 0, -80));
        }
        levelSelect.comingSoon = Sprite("comingSoon", level, "coming_soon", 0, -400).gameObject;
        Button<js_levelSelectBtn>("closeBtn", level, 250, 450);

        // Stage select.
        var stage = Make("03_Panel_SelectStage", root);
        var stageList = Make("stageList", stage);
        var stageSelect = stageList.AddComponent<js_stageSelect>();
        // scrollBg and its thumb share x = 303, with the thumb starting 222 up.
        stageSelect.scrollBg = Sprite("scrollBg", stageList, "scroll_bg", 303).gameObject;
        stageSelect.scroll = Sprite("scroll", stageList, "scroll_thumb", 303, 222).gameObject;
        Button<js_stageCloseBtn>("closeBtn", stage, 250, 450);

        // Item select and the review pop-up.
        var item = Make("04_Panel_SelectItem", root);
        Bounce(item);
        var itemSelect = item.AddComponent<js_ItemSelect>();
        // The three stars sit 80 units apart at y = 300.
        itemSelect.star1 = Sprite("star1", item, "star_big_2", -80, 300);
        itemSelect.star2 = Sprite("star2", item, "star_big_2", 0, 300);
        itemSelect.star3 = Sprite("star3", item, "star_big_2", 80, 300);
        for (int i = 1; i <= 4; i++)
        {
            // x = -240 + i * 95 gives -145, -50, 45 and 140. Within each slot the coin and cost
            // label sit 40 below, with the cost 20 to the right.
            var itemBtn = Button<js_ItemBtn>("itemBtn" + i, item, -240 + i * 95, 100);
            var slot = itemBtn.GetComponent<js_ItemBtn>();
            slot.bg = Make("bg", itemBtn).AddComponent<UISlicedSprite>();
            slot.bg.spriteName = "icon_but_1";
            slot.coinImg = Sprite("coinImg", itemBtn, "coin", 0, -40);
            slot.costTxt = Label("costTxt", itemBtn, 20, -40);
            slot.itemIcon = Sprite("itemIcon", itemBtn, "icon_" + i);
            // itemBtn1 to itemBtn4 must be public fields of js_ItemSelect; each receives the whole
            // slot object, not its UIButton.
            typeof(js_ItemSelect).GetField("itemBtn" + i).SetValue(itemSelect, itemBtn);
        }
        // No field takes these two labels, so only a lookup by name reaches them.
        Label("stageNumTxt", item, 0, 380);
        Label("PriceTotalTxt", item, 0, -50);
        Button<js_ItemFuncBtn>("startBtn", item, 100, -200);
        Button<js_ItemFuncBtn>("closeBtn", item, 250, 450);
        // The review background and pop-up are both active when built.
        itemSelect.reviewBg = Sprite("reviewBg", item, "popup_bg").gameObject;
        itemSelect.reviewPopup = Make("reviewPopup", item);
        Sprite("reviewTxt", itemSelect.reviewPopup, "review_text", 0, 50);
        Button<js_ItemFuncBtn>("btn_yes", itemSelect.reviewPopup, -100, -50);
        Button<js_ItemFuncBtn>("btn_no", itemSelect.reviewPopup, 100, -50);

        // Ready.
        var ready = Make("05_Panel_GameReady", root);
        var startImg = Make("startImg", ready).AddComponent<tk2dAnimatedSprite>();
        // The startMotion clip is given a length of 1.5 s.
        startImg.clipLengths["startMotion"] = 1.5f;
        ready.AddComponent<jsReady>().startImg = startImg;

        var gameplay = BuildPlay(root);

        // Pause.
        var pause = Make("08_Panel_Pause", root);
        Bounce(pause);
        // The three pause buttons sit at y = 100, 0 and -100.
        Button<js_PauseGameBtn>("resumeBtn", pause, 0, 100);
        Button<js_PauseGameBtn>("replayBtn", pause, 0, 0);
        Button<js_PauseGameBtn>("listBtn", pause, 0, -100);

        var end = BuildEnd(root);
        var shop = BuildShop(root);

        // Agreement screens, each with an OK button that sends BtnOkClick to its panel.
        var agreePerson = Make("gameAgreeperson", root);
        // AgreePerson's testlist is a UITextList on a child named testlist.
        agreePerson.AddComponent<AgreePerson>().testlist = Make("testlist", agreePerson).AddComponent<UITextList>();
        SendsOnClick(Button<UIButtonMessage>("okBtn", agreePerson, 0, -400), agreePerson, "BtnOkClick");
        var agreeUse = Make("gameAgreeuse", root);
        var use = agreeUse.AddComponent<AgreeUse>();
        use.testlist = Make("testlist", agreeUse).AddComponent<UITextList>();
        // AgreeUse gets a reference to the gameAgreeperson object, so that object has to be made
        // first.
        use.gameAgreeperson = agreePerson;
        SendsOnClick(Button<UIButtonMessage>("okBtn", agreeUse, 0, -400), agreeUse, "BtnOkClick");

        // More games.
        var more = Make("MoreGames", root);
        var screen = more.AddComponent<MoregamesScreen>();
        var banners = new UITexture[4];
        // The four banners sit 150 units apart, from y = 300 down to -150. SetPrivate puts them
        // into the non-public buttonImage array.
        for (int i = 0; i < 4; i++) banners[i] = Make("banner" + i, more, 0, 300 - i * 150).AddComponent<UITexture>();
        SetPrivate(screen, "buttonImage", banners);
        string[] moreButtons = { "btn0", "btn1", "btn2", "btn3", "more", "start" };
        // The first four buttons sit on the banners at y = 300 - i * 150; more and start share y =
        // -350 at x = -150 and 150. btnIndex is i cast to BtnIndex, so that enum's values 0 to 5
        // have to follow this array's order.
        for (int i = 0; i < moreButtons.Length; i++)
            Button<MoregamesButton>(moreButtons[i], more, i < 4 ? 0 : -150 + (i - 4) * 300, i < 4 ? 300 - i * 150 : -350)
                .GetComponent<MoregamesButton>().btnIndex = (MoregamesButton.BtnIndex)i;

        // Exit pop-up: no closes it, yes quits through GameManager.appQuit.
        var exitPop = Make("gameExitPop", root);
        Sprite("exitTxt", exitPop, "exit_text", 0, 50);
        var no = Button<UIButtonActivate>("noBtn", exitPop, 100, -50).GetComponent<UIButtonActivate>();
        no.target = exitPop;
        no.state = false;
        SendsOnClick(Button<UIButtonMessage>("yesBtn", exitPop, -100, -50), gameManager, "appQuit");

        // Commission starts hidden at the root's bottom. GPGSlogin and GPGSalready share one spot
        // on the menu, and only GPGSlogin starts visible.
        var commission = Sprite("Commission", root, "commission", 0, -500).gameObject;
        commission.SetActive(false);
        var gpgsLogin = Sprite("GPGSlogin", menu, "gpgs_login", -250, -350).gameObject;
        var gpgsAlready = Sprite("GPGSalready", menu, "gpgs_already", -250, -350).gameObject;
        gpgsAlready.SetActive(false);

        // The managers sit at the scene root, outside UI Root, so its scale does not touch them.
        // jsDataManager gets the GameManager object as manager.
        var data = Make("DataManager", null).AddComponent<jsDataManager>();
        data.manager = gameManager;
        Make("ADManager", null).AddComponent<ADManager>();
        Make("StoreManager", null).AddComponent<StoreManager>();
        Make("AudioManager", null).AddComponent<jsAudioManager>();

        // Added last, so its Start hides the panels after theirs have run.
        var manager = gameManager.AddComponent<jsGameManager>();
        // All jsGameManager fields are set right after AddComponent and before
        // EngineLoop.StartScene, so its Start already sees them.
        manager.ui = ui; manager.menu = menu; manager.option = option; manager.level = level;
        manager.stage = stage; manager.item = item; manager.gameready = ready; manager.gameplay = gameplay;
        manager.gamepause = pause; manager.gameEnd = end; manager.buycoin = shop; manager.loader = loader;
        manager.gameBg = gameBg; manager.gameExitPop = exitPop; manager.gameAgreeperson = agreePerson;
        manager.gameAgreeuse = agreeUse; manager.Commission = commission; manager.MoreGames = more;
        manager.GPGSlogin = gpgsLogin; manager.GPGSalready = gpgsAlready; manager.helpPanel = helpPanel;
    }

    static GameObject BuildPlay(GameObject root)
    {
        // The offset (-320, -533) is half of 640 by 1066, so the panel's local origin is the
        // screen's bottom-left corner. Its children use x from 0 to 640 and y from 0 to 1066.
        var gameplay = Make("07_Panel_gamePlay", root, -320, -533);
        var play = gameplay.AddComponent<js_gamePlay>();
        Make("wall_top", gameplay, 320, 1000).AddComponent<js_GamePlay_TopWall>();

        // The top bar at y = 1030 holds the stage, best and current score labels at x = 60, 250
        // and 450, and the star slider at 580.
        var top = Make("panel_top", gameplay, 0, 1030);
        var jsTop = top.AddComponent<js_top>();
        jsTop.curStage = Label("curStage", top, 60);
        jsTop.bestScore = Label("bestScore", top, 250);
        jsTop.curScore = Label("curScore", top, 450);
        jsTop.curStar = Make("curStar", top, 580).AddComponent<UISlider>();

        var bottom = Make("panel_bottom", gameplay);
        var jsBottom = bottom.AddComponent<js_bottom>();
        for (int i = 1; i <= 4; i++)
        {
            // Four item buttons run along the bottom at x = 70, 140, 210 and 280, y = 55. item_N
            // (the UIButton), itemN and isEnabledItemCountN must be public fields of js_bottom.
            // Each count badge sits 20 up and 20 right of its button.
            var btn = Button<js_gameBtns>("useItembtn" + i, bottom, 70 * i, 55);
            var t = typeof(js_bottom);
            t.GetField("item_" + i).SetValue(jsBottom, btn.GetComponent<UIButton>());
            t.GetField("item" + i).SetValue(jsBottom, Sprite("item" + i, btn, "icon_" + (i % 4 + 1) + "_sm_disable"));
            t.GetField("isEnabledItemCount" + i).SetValue(jsBottom, Sprite("isEnabledItemCount" + i, btn, "item_add_but", 20, 20));
        }

        var buyPanel = Make("buyItemPanel", gameplay);
        var buyItem = buyPanel.AddComponent<js_buyItem>();
        buyItem.script = Label("script", buyPanel, 320, 600);
        buyItem.myCoin = Label("myCoin", buyPanel, 250, 450);
        buyItem.itemCost = Label("itemCost", buyPanel, 400, 450);
        buyItem.itemImg = Sprite("itemImg", buyPanel, "icon_1", 320, 700);
        Button<js_gameBtns>("closeBtn", buyPanel, 560, 800);
        // js_gamePlay keeps the buy button's UIButton as buyBtn; the close button has no field.
        play.buyBtn = Button<js_gameBtns>("buyBtn", buyPanel, 465, 180).GetComponent<UIButton>();

        var guide = Make("guide", gameplay);
        guide.AddComponent<jsGuide>();
        // js_gamePlay.aim sends setAngle, the angle in radians, to this object while a touch aims.
        play.guidePanel = guide;

        var tutorialPanel = Make("tutorial", gameplay);
        var tutorial = tutorialPanel.AddComponent<js_tutorial>();
        // bg and txt start at y = 1640, above the 1066-high screen. 1640 - 533 = 1107 UI units
        // from centre, past Host.Show's 553 limit, so they are not listed until moved.
        tutorial.bg = Sprite("bg", tutorialPanel, "tuto_bg", 320, 1640);
        tutorial.arrow = Sprite("arrow", tutorialPanel, "arrow_down");
        tutorial.hand = Sprite("hand", tutorialPanel, "hand");
        tutorial.txt = Sprite("txt", tutorialPanel, "tuto_7", 320, 1640);
        // js_gamePlay.shot aims the tutorial's scripted shots at this point's local position.
        tutorial.point = Sprite("point", tutorialPanel, "tuto_point").gameObject;
        tutorial.tutorialBtn = Button<js_gameBtns>("tutorialBtn", tutorialPanel).GetComponent<UIButton>();
        play.tutorialPanel = tutorialPanel;

        var pauseBtn = Button<js_gameBtns>("pauseBtn", gameplay, 600, 1030);
        // This key binding lets the Escape key, the back key, press the pause button.
        pauseBtn.AddComponent<UIButtonKeyBinding>().keyCode = KeyCode.Escape;
        play.changebtn = Button<js_gameBtns>("changeBubbleBtn", gameplay, 115, 150).GetComponent<UIButton>();
        play.itemUseBg = Sprite("itemUseBg", gameplay, "item_use_bg", 70, 55).gameObject;
        // The preview, arrow, point and touch all sit at (295, 150). That is the launch point
        // js_gamePlay aims from and where preview2SetImg puts each new shot bubble.
        var preview2 = Sprite("s_preview2", gameplay, "bubble_1", 295, 150).gameObject;
        preview2.AddComponent<Animation>().AddClip("prepareBubble", 0.3f, null);
        play.s_preview2 = preview2;
        play.arrow = Sprite("arrow", gameplay, "shot_arrow", 295, 150).gameObject;
        play.point = Make("point", gameplay, 295, 150);
        play.touch = Make("touch", gameplay, 295, 150);
        play.monkey = Make("monkey", gameplay, 200, 120).AddComponent<tk2dAnimatedSprite>();
        play.comboImg = Make("comboImg", gameplay, 320, 600);
        play.comboMotion = Make("comboMotion", gameplay, 320, 600);
        return gameplay;
    }

    static GameObject BuildEnd(GameObject root)
    {
        var end = Make("09_Panel_GameEnd", root);
        Bounce(end);
        var gameEnd = end.AddComponent<js_gameEnd>();
        // The three result buttons become Button1 to Button3 and all sit at the panel's centre.
        gameEnd.Button1 = Button<js_gameEndBtn>("btn1_list", end).GetComponent<UIButton>();
        gameEnd.Button2 = Button<js_gameEndBtn>("btn2_replay", end).GetComponent<UIButton>();
        gameEnd.Button3 = Button<js_gameEndBtn>("btn3_next", end).GetComponent<UIButton>();
        for (int i = 1; i <= 3; i++)
        {
            // x = -160 + i * 80 gives -80, 0 and 80 at y = 250. Each star has a UISlider and
            // js_starFillProgress, with a fill effect object at the same spot whose fillStar clip
            // lasts 0.5 s.
            var star = Sprite("star_" + i, end, "star_empty", -160 + i * 80, 250).gameObject;
            star.AddComponent<UISlider>();
            star.AddComponent<js_starFillProgress>();
            var fill = Make("star_" + i + "_fillEff", end, -160 + i * 80, 250);
            fill.AddComponent<tk2dAnimatedSprite>().clipLengths["fillStar"] = 0.5f;
            // star_N and star_N_fillEff must be public fields of js_gameEnd for N = 1 to 3. A
            // missing name makes GetField return null and SetValue throw.
            typeof(js_gameEnd).GetField("star_" + i).SetValue(gameEnd, star);
            typeof(js_gameEnd).GetField("star_" + i + "_fillEff").SetValue(gameEnd, fill);
        }
        gameEnd.score = Label("score", end, 0, 100);
        gameEnd.bestScore = Label("bestScore", end, 0, 40);
        gameEnd.completeCoinTxt = Label("completeCoinTxt", end, 0, -40);
        gameEnd.completeImg = Sprite("completeImg", end, "completed_text", 0, 180);
        gameEnd.header_result_top = Sprite("header_result_top", end, "header_result_top_1", 0, 380);
        gameEnd.newHighScore = Sprite("newHighScore", end, "new_high_score", 150, 100).gameObject;
        // result, game and over have no components, so Host.Show never lists them.
        gameEnd.result = Make("result", end);
        gameEnd.game = Make("game", end);
        gameEnd.over = Make("over", end);
        return end;
    }

    static GameObject BuildShop(GameObject root)
    {
        var shop = Make("05_Panel_shop", root);
        Bounce(shop);
        var buy = shop.AddComponent<jsBuyCoin>();
        buy.buyWindow = Make("buyWindow", shop);
        // The five purchase buttons sit at y = 200, 100, 0, -100 and -200 inside buyWindow, next
        // to their own close button.
        for (int i = 1; i <= 5; i++) Button<jsBuyIAP>("buyBtn" + i, buy.buyWindow, 0, 300 - i * 100);
        Button<jsBuyIAP>("closeBtn", buy.buyWindow, 250, 450);
        buy.confirmWindow = Make("confirmWindow", shop);
        // The yes, no and confirm buttons share y = -100 in the confirm window, each with its own
        // jsBuyIAP.
        buy.yesBtn = Button<jsBuyIAP>("btn_yes", buy.confirmWindow, -100, -100);
        buy.noBtn = Button<jsBuyIAP>("btn_no", buy.confirmWindow, 100, -100);
        buy.confirmBtn = Button<jsBuyIAP>("btn_confirm", buy.confirmWindow, 0, -100);
        buy.txt = Label("txt", buy.confirmWindow, 0, 50);
        buy.txtImg = Sprite("txtImg", buy.confirmWindow, "popup_text_1", 0, 100);
        // The level-open pop-up hides the confirm window, so its own confirm button sits in it.
        buy.topOpen = Make("topOpen", shop);
        buy.topOpenBg = Sprite("topOpenBg", buy.topOpen, "select_top_2");
        buy.topOpenNem = Sprite("topOpenNem", buy.topOpen, "top_text_2", 0, 60);
        buy.confirmBtn2 = Button<jsBuyIAP>("btn_confirm2", buy.topOpen, 0, -150);
        // noAd and more sit 450 below centre at x = -200 and 200.
        buy.noAd = Sprite("noAd", shop, "no_ad", -200, -450);
        buy.more = Sprite("more", shop, "more", 200, -450);
        return shop;
    }

    static GameObject Bubble(string name, string tag)
    {
        // The bubble is made without Make, so it has no parent and no position; whatever
        // instantiates it places it. Its UISprite gets no spriteName here, and js_Bubble.changeImg
        // sets it to bubble_N.
        var bubble = new GameObject(name);
        // js_gamePlay.flight stops a shot only on objects tagged BUBBLE.
        bubble.tag = tag;
        bubble.AddComponent<UISprite>();
        // The 0.3 s pop clip names animEnd as its end message, which js_Bubble.playAni counts on
        // to remove the bubble.
        bubble.AddComponent<Animation>().AddClip("pop", 0.3f, "animEnd");
        var js = bubble.AddComponent<js_Bubble>();
        var blind = Sprite("blind", bubble, "bubble_blind");
        js.blind = blind.gameObject;
        return bubble;
    }

    static void RegisterPrefabs()
    {
        // Each path maps to a function that builds the prefab's tree. Scripts pass these same
        // paths to Resources.Load, as preview2SetImg does with Prefabs/pfBubbleShot.
        Resources.RegisterPrefab("Prefabs/pfBubble", () => Bubble("pfBubble", "BUBBLE"));
        Resources.RegisterPrefab("Prefabs/pfBubbleShot", () =>
        {
            // The shot prefab is a full bubble, tagged SHOT instead of BUBBLE, plus js_BubbleShot.
            // preview2SetImg and flight read that component's shot flag.
            var bubble = Bubble("pfBubbleShot", "SHOT");
            bubble.AddComponent<js_BubbleShot>();
            return bubble;
        });
        Resources.RegisterPrefab("Prefabs/pfBubbleCombo", () =>
        {
            var combo = new GameObject("pfBubbleCombo");
            combo.AddComponent<UISprite>().spriteName = "combo";
            // The combo's label is a child named txt, wired to js_bubbleComboBonus.
            combo.AddComponent<js_bubbleComboBonus>().txt = Label("txt", combo);
            return combo;
        });
        Resources.RegisterPrefab("Prefabs/pfBubbleScore", () =>
        {
            var score = new GameObject("pfBubbleScore");
            score.AddComponent<UILabel>();
            score.AddComponent<js_bubbleScore>();
            return score;
        });
        Resources.RegisterPrefab("Prefabs/pfGetCoin", () =>
        {
            var coin = new GameObject("pfGetCoin");
            coin.AddComponent<UISprite>().spriteName = "get_coin";
            coin.AddComponent<js_getCoin>();
            return coin;
        });
        Resources.RegisterPrefab("Prefabs/pfGuideDot", () =>
        {
            var dot = new GameObject("pfGuideDot");
            dot.AddComponent<UISprite>().spriteName = "guide_dot";
            return dot;
        });
        Resources.RegisterPrefab("Prefabs/pfStageBtn", () =>
        {
            var btn = new GameObject("pfStageBtn");
            btn.AddComponent<UIButton>();
            var js = btn.AddComponent<js_stageSelectBtn>();
            // bg and bg2 overlap at the button's centre, with deco, and the star sits 40 below the
            // stage number.
            js.bg = Sprite("bg", btn, "dialog_level_select_1");
            js.bg2 = Sprite("bg2", btn, "dialog_level_select_3");
            js.deco = Sprite("deco", btn, "deco");
            js.star = Sprite("star", btn, "level_progress_star_4", 0, -40);
            js.stageNum = Label("stageNum", btn);
            return btn;
        });
    }
}
