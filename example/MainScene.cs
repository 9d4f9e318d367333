// The host's part: builds the objects the game's main scene would hold, wired as the scene wires
// them, then activates them so that Awake and Start run as in the engine. Used by Program.cs and by
// the tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each instance owns one freshly reset scene, and its public fields are the handles that the host
/// and tests read. Building a second instance destroys every object of the first, because the
/// constructor starts with Engine.Reset.
/// </summary>
public class MainScene
{
    /// <summary>The level services in level order, 1 to 21.</summary>
    static readonly Type[] passTypes =
    {
        typeof(PassOneService), typeof(Pass4Service), typeof(PassThreeService), typeof(PassTwoService),
        typeof(PassFiveService), typeof(Pass6_NewService), typeof(PassSevenService), typeof(PassEightService),
        typeof(Pass9Service), typeof(Pass10Service_New), typeof(Pass11Service_New), typeof(Pass12Service_New),
        typeof(Pass13Service), typeof(PassJD1_Service_New), typeof(Pass15Service), typeof(Pass16Service),
        typeof(Pass17Service), typeof(Pass18Service), typeof(Pass19Service), typeof(PassTL3_Service_New),
        typeof(PassTL4_Service_New)
    };

    public readonly GameObject root;
    /// <summary>
    /// A hidden holder for templates. Activating root does not awaken anything under it, because
    /// Engine.Awaken descends only into children that are active themselves. A clone made with
    /// Instantiate has no parent, so it is awakened when it is made.
    /// </summary>
    public readonly Transform prefabs;
    /// <summary>
    /// Filled by Button with the top bar's buttons, keyed by the names that Click accepts.
    /// </summary>
    public readonly Dictionary<string, UIButton> buttons = new Dictionary<string, UIButton>();
    public readonly TopService top;
    public readonly GameSoundManager sound;
    public readonly GuidanceNotesService notes;
    public readonly TishiAnimation_Articles notesBox;
    public readonly TishiManageService tishi;
    public readonly SceneService scene;
    public readonly ItemInfoCallOtherService itemInfo;
    public readonly InventoryManager inventory;
    public readonly GameConfig config;
    public readonly LoadingService loading;
    public readonly DeskService desk;
    /// <summary>
    /// The index is the level number minus one. The same array object is also handed to
    /// scene.passManageServices.
    /// </summary>
    public readonly PassManageService[] passes = new PassManageService[21];
    // Level 3 and its views.
    public readonly ChangPageService changPage;
    public readonly EarthlyBranchesService branches;
    public readonly HuaxiangPtGameService pictures;
    public readonly RotatingSlotGameService rotating;
    public readonly FireEffectService fire;

    /// <summary>A restart keeps the PlayerPrefs that the last run left.</summary>
    public MainScene(bool restart = false)
    {
        // The reset destroys every object left by an earlier MainScene and clears the clock, input
        // and tweens. It also wipes PlayerPrefs unless restart is true, so the volumes
        // GameSoundManager stored survive only a restart.
        Engine.Reset(restart);
        // Root starts inactive, so none of the AddComponent calls below runs Awake. Every field is
        // wired before the single activation at the end.
        root = Go("UI Root", null, false);
        prefabs = Go("Prefabs", root.transform, false).transform;

        sound = Add<GameSoundManager>("Sound", root.transform);
        // Both sources must exist before Awake, which writes musicSource.volume; playOneShot plays
        // through soundSource.
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.soundSource = sound.gameObject.AddComponent<AudioSource>();
        // Gives every AudioDic field a clip named after the field minus its audioClip_ prefix, so
        // audioClip_yx_button becomes yx_button. Program's LastClip reports these names, which
        // means every field has to carry that prefix.
        foreach (FieldInfo clip in typeof(AudioDic).GetFields())
            clip.SetValue(sound.audioDic, new AudioClip(clip.Name.Substring("audioClip_".Length)));

        notesBox = Articles("NotesBox", root.transform);
        notes = Add<GuidanceNotesService>("Notes", root.transform);
        notes.tishiAnimation = notesBox;
        // The pool's prefab is a second articles box under the hidden Prefabs holder. It is
        // separate from notesBox, which notes uses directly.
        Add<ObjPoolService>("Pool", root.transform).tishiArticlesPool.prefab = Articles("TishiArticles", prefabs);
        inventory = Add<InventoryManager>("Inventory", root.transform);
        config = Add<GameConfig>("Config", root.transform);
        loading = Add<LoadingService>("Loading", root.transform);
        loading.loadingObj = Go("Screen", loading.transform, false);

        tishi = Add<TishiManageService>("Tishi", root.transform);
        // The three confirm popups share one shape. Their confirm and cancel buttons are bound to
        // the popup's own buttonClick_queding and buttonClick_quxiao, and a label is added
        // afterwards under the hidden window. TishiManageService receives only their GameObjects,
        // as prefabs.
        TishiTCService tishiTC = Popup<TishiTCService>("TishiTC", p => p.buttonClick_queding, p => p.buttonClick_quxiao);
        tishiTC.label = Add<UILabel>("Label", tishiTC.mainObj.transform);
        tishi.tishiTCPref = tishiTC.gameObject;
        NewGameTCService newGame = Popup<NewGameTCService>("NewGameTC", p => p.buttonClick_queding, p => p.buttonClick_quxiao);
        newGame.label = Add<UILabel>("Label", newGame.mainObj.transform);
        tishi.tishiNewGamePref = newGame.gameObject;
        QuitGameTCService quit = Popup<QuitGameTCService>("QuitTC", p => p.buttonClick_queding, p => p.buttonClick_quxiao);
        quit.label = Add<UILabel>("Label", quit.mainObj.transform);
        tishi.qutiPref = quit.gameObject;
        // TishiFC is built by hand rather than through Popup, because it has no buttons. It gets a
        // hidden Notice panel holding a label and a background sprite, plus a UIPanel on its root.
        TishiFCService tishiFC = Add<TishiFCService>("TishiFC", prefabs);
        tishiFC.mainObj = Go("Notice", tishiFC.transform, false);
        tishiFC.contentLabel = Add<UILabel>("Label", tishiFC.mainObj.transform);
        tishiFC.contentSprite = Add<UISprite>("Bg", tishiFC.mainObj.transform);
        tishiFC.uiPanel = tishiFC.gameObject.AddComponent<UIPanel>();
        tishi.tishiFCPref = tishiFC.gameObject;

        scene = Add<SceneService>("Scene", root.transform);
        // The settings popup has no confirm button; its Cancel button calls buttonClick_Close.
        SettingSoundTCService setting = Popup<SettingSoundTCService>("SettingSoundTC", null, p => p.buttonClick_Close);
        setting.musicSlider = Add<UISlider>("Music", setting.mainObj.transform);
        // Slider changes go to the popup's own changeVolume_music and changeVolume_sound handlers.
        setting.musicSlider.onChange.Add(new EventDelegate(setting.changeVolume_music));
        setting.soundSlider = Add<UISlider>("Sound", setting.mainObj.transform);
        setting.soundSlider.onChange.Add(new EventDelegate(setting.changeVolume_sound));
        setting.window = Go("Window", setting.mainObj.transform);
        setting.item_music = setting.musicSlider.transform;
        setting.item_sound = setting.soundSlider.transform;
        setting.toggles = new UIToggle[0];
        scene.settingSoundTCPref = setting.gameObject;
        itemInfo = Add<ItemInfoCallOtherService>("ItemInfo", root.transform);
        // The item info panel starts hidden; scene reaches the service through
        // itemInfoCallOtherService.
        itemInfo.mainObj = Go("Panel", itemInfo.transform, false);
        itemInfo.infoLabel = Add<UILabel>("Info", itemInfo.mainObj.transform);
        scene.itemInfoCallOtherService = itemInfo;

        desk = Add<DeskService>("Desk", root.transform);
        desk.deskUI.mainTransform = desk.transform;
        desk.deskUI.mainViewObj = Go("MainView", desk.transform, false);
        desk.deskUI.chosePassObj = Go("ChosePass", desk.transform, false);
        // Three emotion entries are created under the hidden ChosePass panel. They are active
        // themselves, so they show as soon as the panel does.
        desk.deskUI.emotionPassObjs = new GameObject[3];
        for (int i = 0; i < 3; i++) desk.deskUI.emotionPassObjs[i] = Go("Emotion" + i, desk.deskUI.chosePassObj.transform);
        // The top bar hangs under root, not under the desk; desk.deskUI.topService and top are the
        // same object.
        top = desk.deskUI.topService = TopBar();

        Transform levels = Go("Levels", root.transform).transform;
        // Builds levels 1 to 21 under an active Levels holder. Each level gets its type from
        // passTypes, its passId and a hidden Scene object as mainObj. Each also gets one item info
        // with id id*100+1, so level 3's item is 301 and level 21's is 2101.
        for (int id = 1; id <= 21; id++)
        {
            PassManageService pass = passes[id - 1] = (PassManageService)Go("Pass" + id, levels).AddComponent(passTypes[id - 1]);
            pass.passId = id;
            pass.mainObj = Go("Scene", pass.transform, false);
            pass._ItemInfoModules.Add(new ItemInfoModule { id = id * 100 + 1, name = "道具" + id, text = "第" + id + "关的道具" });
        }
        scene.passManageServices = passes;
        // PassTwoService.initPass calls bookcaseService.setGuiziOpen with index 3, so the cupboard
        // arrays hold four entries. The open cupboards start hidden and the closed ones start
        // shown.
        PassTwoService pass4 = (PassTwoService)passes[3];
        pass4.bookcaseService = Add<BookcaseService>("Bookcase", pass4.mainObj.transform);
        pass4.bookcaseService.guiziOpenObjs = new GameObject[4];
        pass4.bookcaseService.guiziCloseObjs = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            pass4.bookcaseService.guiziOpenObjs[i] = Go("GuiziOpen" + i, pass4.bookcaseService.transform, false);
            pass4.bookcaseService.guiziCloseObjs[i] = Go("GuiziClose" + i, pass4.bookcaseService.transform);
        }
        Pass9Service pass9 = (Pass9Service)passes[8];
        // Level 9's two finished-state objects start hidden, while the notebook and the spider
        // start shown.
        pass9.ts_overObj = Go("InsectsDone", pass9.mainObj.transform, false);
        pass9.bjbObj = Go("Notebook", pass9.mainObj.transform);
        pass9.hh_overObj = Go("LotusDone", pass9.mainObj.transform, false);
        pass9.zhizhuObj = Go("Spider", pass9.mainObj.transform);

        // All of level 3's puzzle views hang under its hidden Scene object, so none of them
        // awakens until that scene is shown.
        Transform scene3 = passes[2].mainObj.transform;
        ((PassThreeService)passes[2]).yiguiOpenObjs = new[] { Go("YiguiOpen1", scene3, false), Go("YiguiOpen2", scene3, false) };
        changPage = Add<ChangPageService>("ChangPage", scene3);
        changPage.mainObj = Go("Arrows", changPage.transform);
        changPage.jiantou_left = Go("Left", changPage.mainObj.transform);
        changPage.jiantou_right = Go("Right", changPage.mainObj.transform);
        // Two scene parts, with only the first one shown at the start.
        changPage.scenePartObjs = new[] { Go("Part0", scene3), Go("Part1", scene3, false) };
        // An OverEventService on the arrows' root forwards its overEvent to ChangeScene.
        changPage.clickEvent_changeScene = changPage.gameObject.AddComponent<OverEventService>();
        changPage.clickEvent_changeScene.overEvent.Add(new EventDelegate(changPage.ChangeScene));

        branches = View<EarthlyBranchesService>("EarthlyBranches", scene3);
        branches.showObj = Go("Show", branches.mainObj.transform);
        branches.heidiSprite = Add<UISprite>("Heidi", branches.mainObj.transform);
        // Six cells in a row at local x 0, 100, ..., 500. Each has an 80-unit square collider
        // (half-size 40), which leaves 20-unit gaps between neighbours; cell 2, for example,
        // covers x 160 to 240. Each cell's Anchor child is its targetParentTransform. Every
        // ancestor sits at the origin with scale 1, so cell 5's world x is 500.
        branches.dizhiGeziModel = new DizhiGeziModel[6];
        for (int i = 0; i < 6; i++)
        {
            DizhiGeziModel cell = branches.dizhiGeziModel[i] = Add<DizhiGeziModel>("Gezi" + i, branches.showObj.transform);
            cell.index = i;
            cell.nameStr = "Gezi" + i;
            cell.transform.localPosition = new Vector3(i * 100, 0, 0);
            cell.polygonCollider2D = Square(cell.gameObject, 40);
            cell.targetParentTransform = Go("Anchor", cell.transform).transform;
        }
        // Four branches, each a button whose click calls its own ButtonClick_press.
        branches.dizhiModels = new DizhiModel[4];
        for (int i = 0; i < 4; i++)
        {
            DizhiModel branch = branches.dizhiModels[i] = Add<DizhiModel>("Dizhi" + i, branches.showObj.transform);
            branch.index = i;
            branch.scaleObj = Go("Scale", branch.transform);
            branch.button = branch.gameObject.AddComponent<UIButton>();
            branch.button.onClick.Add(new EventDelegate(branch.ButtonClick_press));
        }
        // The same array object is given to pictures.endValues below, so both views read one
        // shared set of values.
        branches.endValues = new[] { 2, 3, 4, 5 };

        pictures = View<HuaxiangPtGameService>("Huaxiang", scene3);
        // Six slots, and four pieces that each have a frame sprite.
        pictures.hxShowTransforms = new Transform[6];
        for (int i = 0; i < 6; i++) pictures.hxShowTransforms[i] = Go("Slot" + i, pictures.mainObj.transform).transform;
        pictures.hxSpObj = new GameObject[4];
        pictures.kuangSprites = new UISprite[4];
        for (int i = 0; i < 4; i++)
        {
            pictures.hxSpObj[i] = Go("Piece" + i, pictures.mainObj.transform);
            pictures.kuangSprites[i] = Add<UISprite>("Frame" + i, pictures.mainObj.transform);
        }
        pictures.endValues = branches.endValues;

        rotating = View<RotatingSlotGameService>("RotatingSlot", scene3);
        rotating.showObj = Go("Show", rotating.mainObj.transform);
        rotating.heidiSprite = Add<UISprite>("Heidi", rotating.mainObj.transform);
        // Four locks, each with the same four z rotations of 0, 90, 180 and 270 degrees and a
        // button that calls its own buttonClick_press.
        rotating.rotatingLockModels = new RotatingLockModel[4];
        for (int i = 0; i < 4; i++)
        {
            RotatingLockModel lockModel = rotating.rotatingLockModels[i] = Add<RotatingLockModel>("Lock" + i, rotating.showObj.transform);
            lockModel.index = i;
            lockModel.rotationObj = Go("Rotation", lockModel.transform);
            lockModel.rotationEulerAngles = new[] { Vector3.zero, new Vector3(0, 0, 90), new Vector3(0, 0, 180), new Vector3(0, 0, 270) };
            lockModel.button = lockModel.gameObject.AddComponent<UIButton>();
            lockModel.button.onClick.Add(new EventDelegate(lockModel.buttonClick_press));
        }
        // One value per lock, in lock order.
        rotating.endValue = new[] { 1, 2, 3, 0 };

        fire = View<FireEffectService>("Fire", scene3);
        // The fire view gets an ash texture and three position tweens.
        fire.huidi_Texture = Add<UITexture>("Ash", fire.mainObj.transform);
        fire.fire_TwP = Add<TweenPosition>("Fire", fire.mainObj.transform);
        fire.panel_TwP = Add<TweenPosition>("Panel", fire.mainObj.transform);
        fire.yisgu_TwP = Add<TweenPosition>("Yigui", fire.mainObj.transform);

        // Activation awakens root and every active descendant in tree order. Objects created
        // hidden, together with everything under them, wait until they are shown. Step then runs
        // Start and one Update on every active behaviour.
        root.SetActive(true);
        Engine.Step();
    }

    /// <summary>Sends NGUI's click to the named button.</summary>
    public void Click(string button)
    {
        // An unknown name throws KeyNotFoundException. A button that is not active in the
        // hierarchy, such as one under the top bar's hidden menu, ignores the click silently.
        buttons[button].gameObject.SendMessage("OnClick");
    }

    public static GameObject Go(string name, Transform parent, bool active = true)
    {
        // A new object is active, so the parent setter awakens it only when the parent is live.
        // Under the still-inactive root, nothing awakens during construction.
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        // AddComponent awakens the new behaviour at once when its object is active in the
        // hierarchy. Once root is active, any field set after Add would therefore come too late
        // for Awake.
        return Go(name, parent, active).AddComponent<T>();
    }

    public static T View<T>(string name, Transform parent) where T : ViewWindowService, new()
    {
        // Every view gets an extra hidden Main object as its mainObj, and its parts are built
        // under that object.
        T view = Add<T>(name, parent);
        view.mainObj = Go("Main", view.transform, false);
        return view;
    }

    /// <summary>A square collider of half-size r around the object.</summary>
    public static PolygonCollider2D Square(GameObject go, float r)
    {
        // The corners run counter-clockwise from bottom-left in local coordinates; r 40 gives a
        // side of 80.
        PolygonCollider2D collider = go.AddComponent<PolygonCollider2D>();
        collider.points = new[] { new Vector2(-r, -r), new Vector2(r, -r), new Vector2(r, r), new Vector2(-r, r) };
        return collider;
    }

    public UIButton Button(string name, Transform parent, EventDelegate.Callback onClick)
    {
        // Registers the button under its name for Click. A repeated name replaces the earlier
        // dictionary entry, which leaves the first button out of reach of Click.
        UIButton button = buttons[name] = Add<UIButton>(name, parent);
        button.onClick.Add(new EventDelegate(onClick));
        return button;
    }

    static TishiAnimation_Articles Articles(string name, Transform parent)
    {
        // The box starts hidden and holds a label and a background sprite; the method is static
        // because it touches no instance state.
        TishiAnimation_Articles articles = Add<TishiAnimation_Articles>(name, parent);
        articles.mainObj = Go("Box", articles.transform, false);
        articles.label = Add<UILabel>("Label", articles.mainObj.transform);
        articles.diSprite = Add<UISprite>("Bg", articles.mainObj.transform);
        return articles;
    }

    /// <summary>A popup prefab: its window hidden, its buttons calling the popup itself.</summary>
    T Popup<T>(string name, Func<T, EventDelegate.Callback> confirm, Func<T, EventDelegate.Callback> cancel) where T : PopupWindow_Puzzle, new()
    {
        // Each Func is applied to the new popup, so the bound methods belong to this popup. A null
        // confirm leaves out the Confirm button, while cancel must always be given.
        T popup = Add<T>(name, prefabs);
        popup.mainObj = Go("Window", popup.transform, false);
        if (confirm != null) Add<UIButton>("Confirm", popup.mainObj.transform).onClick.Add(new EventDelegate(confirm(popup)));
        Add<UIButton>("Cancel", popup.mainObj.transform).onClick.Add(new EventDelegate(cancel(popup)));
        return popup;
    }

    TopService TopBar()
    {
        // A button's parent decides when it can be clicked. Setting, tishi and toChosePass sit on
        // the bar itself, quit sits under MainMenu and exit under PassMenu. The rest sit directly
        // in the menu, which starts hidden.
        TopService bar = Add<TopService>("TopBar", root.transform);
        bar.mainObj = Go("Bar", bar.transform, false);
        bar.jiantou = Go("Arrow", bar.mainObj.transform).transform;
        bar.menuObj = Go("Menu", bar.mainObj.transform, false);
        bar.menuObj_main = Go("MainMenu", bar.menuObj.transform);
        bar.menuObj_pass = Go("PassMenu", bar.menuObj.transform);
        bar.tishiObj = Button("tishi", bar.mainObj.transform, bar.buttonClick_tishi).gameObject;
        bar.toChosePassBtObj = Button("toChosePass", bar.mainObj.transform, bar.buttonClick_toChosePass).gameObject;
        bar.quitBT = Button("quit", bar.menuObj_main.transform, bar.buttonClick_quitGame).gameObject;
        Button("setting", bar.mainObj.transform, bar.buttonClick_setting);
        Button("close", bar.menuObj.transform, bar.buttonClick_close);
        Button("sound", bar.menuObj.transform, bar.buttonClick_sound);
        Button("share", bar.menuObj.transform, bar.buttonClick_share);
        Button("about", bar.menuObj.transform, bar.buttonClick_about);
        Button("reset", bar.menuObj.transform, bar.buttonClick_reset);
        Button("exit", bar.menuObj_pass.transform, bar.buttonClick_exit);
        return bar;
    }
}
