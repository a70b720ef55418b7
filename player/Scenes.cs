// The part Unity plays: the game's scenes, built in code as the editor's scene files would hold them, with
// every component placed and its inspector fields set. No .unity files.
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>Builds the scenes "GamePlay", "Stat", "MoreGames" and "Language" and registers them by name.</summary>
public static class Scenes
{
    /// <summary>
    /// The layer that all six cube faces are put on; the camera rig's mask is built from the same
    /// constant as 1 &lt;&lt; 8 = 256, so the rig's ray only meets faces as long as both read this
    /// value.
    /// </summary>
    public const int ArrowLayer = 8;

    /// <summary>
    /// Program.Main calls this before the first LoadScene, so the network switch below is already
    /// set when the first scene's objects wake up.
    /// </summary>
    public static void Register()
    {
        // SWIPEROO_NETWORK=off: the app starts with no network, as `network off` would say before the first frame.
        if (Environment.GetEnvironmentVariable("SWIPEROO_NETWORK") == "off")
            PlayGamesPlatform.reachable = GoogleMobileAds.Common.AdNetwork.Fill = false;
        // Each name maps to a method that builds that scene's objects from nothing; Program.Main
        // loads "GamePlay" first.
        Engine.RegisterScene("GamePlay", GamePlay);
        Engine.RegisterScene("Stat", Stat);
        Engine.RegisterScene("MoreGames", MoreGamesScene);
        Engine.RegisterScene("Language", Language);
    }

    /// <summary>
    /// Passing false to SetParent keeps the object's local position, rotation and scale as they are
    /// rather than its world ones; a null parent leaves it at the scene root.
    /// </summary>
    static GameObject Node(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>A UI element at (x, y) within its parent, w by h pixels.</summary>
    static GameObject UI(string name, Transform parent, float x = 0, float y = 0, float w = 200, float h = 80, params Type[] components)
    {
        // RectTransform is put first so the object gets it in place of a plain Transform before
        // any other component is added; the cast to RectTransform on the next lines depends on
        // this.
        GameObject go = Node(name, parent, new[] { typeof(RectTransform) }.Concat(components).ToArray());
        // The position is relative to the parent, so (0, 0) is the parent's centre; with no parent
        // it is a world position, which is why Canvas passes the screen's centre.
        go.transform.localPosition = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        return go;
    }

    static Text Label(string name, Transform parent, float x = 0, float y = 0, string text = "")
    {
        // Every label gets the same 400 by 80 size whatever its text.
        Text t = UI(name, parent, x, y, 400, 80, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>A label whose text is the message named by the object, as SetLocalization reads it.</summary>
    static Text Localized(string key, Transform parent, float x = 0, float y = 0)
    {
        // The key becomes the object's name, since that is where SetLocalization looks for the
        // message name.
        Text t = Label(key, parent, x, y);
        t.gameObject.AddComponent<SetLocalization>();
        return t;
    }

    /// <summary>A button with its localized caption.</summary>
    static GameObject Button(string name, string key, Transform parent, float y, string tag = "Untagged")
    {
        // Buttons are 600 by 120 and always centred on x; only PlayButton ("Play") and
        // RemoveAdButton ("RemoveAd") pass a tag other than "Untagged".
        GameObject b = UI(name, parent, 0, y, 600, 120, typeof(Image));
        b.tag = tag;
        Localized(key, b.transform);
        return b;
    }

    /// <summary>
    /// Returns the same object so a hide can be chained inside an initialiser or an assignment.
    /// </summary>
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

    /// <summary>
    /// A blank texture of w by h pixels, wrapped whole in a sprite whose pivot is its centre.
    /// </summary>
    static Sprite Blank(string name, int w, int h) => Sprite.Create(new Texture2D(w, h) { name = name }, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));

    /// <summary>
    /// One full-screen root per scene, placed at the screen's centre so that children at (0, 0) sit
    /// mid-screen.
    /// </summary>
    static Transform Canvas() => UI("Canvas", null, Screen.width / 2f, Screen.height / 2f, Screen.width, Screen.height).transform;

    /// <summary>The objects that live on across loads, created first so their Awake runs before the menu's.</summary>
    static void Services()
    {
        // Fading is added before Navigation on the same object, so both exist as soon as the
        // object is created.
        Node("Localize", null, typeof(Localize));
        Node("Navigation", null, typeof(Fading), typeof(Navigation));

        // The notification layer covers the whole screen; the panel, pop-up box and progress bar
        // inside it all start hidden.
        Notification n = UI("Notification", null, Screen.width / 2f, Screen.height / 2f, Screen.width, Screen.height, typeof(Notification)).GetComponent<Notification>();
        n.UIPanel = Hidden(UI("UIPanel", n.transform, 0, 0, Screen.width, Screen.height, typeof(Image))).GetComponent<Image>();
        // Alpha 0 makes the panel fully transparent while it still covers the screen.
        n.UIPanel.color = new Color(0, 0, 0, 0);
        n.notificationPopUpBox = Hidden(UI("PopUpBox", n.transform, 0, 0, 900, 700, typeof(Image)));
        Transform box = n.notificationPopUpBox.transform;
        n.UITitle = Label("UITitle", box, 0, 250);
        n.UITextArea = Label("UITextArea", box, 0, 50);
        n.UISubmit = UI("UISubmit", box, 200, -250, 300, 120, typeof(Image));
        n.UISubmitText = Label("UISubmitText", n.UISubmit.transform);
        n.UICancel = UI("UICancel", box, -200, -250, 300, 120, typeof(Image));
        n.UICancelText = Label("UICancelText", n.UICancel.transform);
        n.videoAdIcon = Hidden(UI("VideoAdIcon", box, 0, 120, 120, 120, typeof(Image)));
        // The revive countdown label starts at "5" and is handed to the timer component through
        // its timer field.
        n.reviveTimer = Hidden(UI("ReviveTimer", box, 0, 0, 200, 200, typeof(RevivieTimer)));
        n.reviveTimer.GetComponent<RevivieTimer>().timer = Label("ReviveCountdown", n.reviveTimer.transform, 0, 0, "5");
        n.UIProgressBarPanel = Hidden(UI("UIProgressBarPanel", n.transform, 0, 0, Screen.width, Screen.height, typeof(Image))).GetComponent<Image>();
        n.UIProgressBarPanel.color = new Color(0, 0, 0, 0);
        n.progressBar = Hidden(UI("ProgressBar", n.transform, 0, 0, 150, 150, typeof(Image), typeof(ProgressBar)));

        // These two are created after Notification, still ahead of everything GamePlay builds
        // later.
        Node("JSONService", null, typeof(JSONService));
        Node("GoogleAnalytics", null, typeof(GoogleAnalyticsV3));
    }

    /// <summary>Menu, game play and game over: the cube, its six arrow faces, the camera rig and the UI.</summary>
    public static void GamePlay()
    {
        // Services must run before anything else is built here, so the shared objects' Awake comes
        // before the menu's.
        Services();

        // The cube with six faces, each an Arrows with its four arrows in opposite pairs (UP, DOWN, LEFT, RIGHT),
        // laid flat on its face (local y out of the cube; the boxes of two faces don't overlap at the cube's edge, so
        // the camera's ray leaves one for the next without flicking back): Arrows.Show turns a face to the rig's rotation.
        GameObject cube = Node("Cube", null, typeof(MeshRenderer), typeof(BoxCollider), typeof(Cube), typeof(GravityAttracter));
        cube.tag = "Cube";
        cube.GetComponent<Cube>().cube = cube;
        // Six rotations that carry a face's local y to a different axis each: identity gives +y,
        // (90,0,0) gives +z, (-90,0,0) gives -z, (0,0,90) gives -x, (0,0,-90) gives +x and 180
        // about x gives -y.
        Vector3[] faces = { Vector3.zero, new Vector3(90, 0, 0), new Vector3(-90, 0, 0), new Vector3(0, 0, 90), new Vector3(0, 0, -90), new Vector3(180, 0, 0) };
        GameObject[] roots = faces.Select((euler, i) =>
        {
            GameObject face = Node("Face" + i, cube.transform, typeof(BoxCollider), typeof(Arrows));
            face.layer = ArrowLayer;
            face.transform.localRotation = Quaternion.Euler(euler);
            // Rotating (0, 0.45, 0) by the face's own rotation puts its centre 0.45 out along the
            // axis it faces; for Face1, with (90,0,0), that is (0, 0, 0.45).
            face.transform.localPosition = face.transform.localRotation * new Vector3(0, 0.45f, 0);
            // A slab 0.1 thick reaching from 0.4 to 0.5 out of the centre and spanning ±0.4
            // across; Face0 then covers y from 0.4 to 0.5, while Face1 covers y from -0.4 to 0.4,
            // so the two only touch at their shared edge.
            face.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.1f, 0.8f);
            // These are indexed by (int)sign, so their order has to follow the enum's order: UP at
            // +z, DOWN at -z, LEFT at -x, RIGHT at +x, each raised 0.06 so it sits just past the
            // collider's top at 0.05.
            Vector3[] offsets = { new Vector3(0, 0.06f, 0.3f), new Vector3(0, 0.06f, -0.3f), new Vector3(-0.3f, 0.06f, 0), new Vector3(0.3f, 0.06f, 0) };
            // The arrows array comes out in the enum's order, one arrow per sign.
            face.GetComponent<Arrows>().arrows = Enum.GetValues(typeof(Arrow.ArrowSign)).Cast<Arrow.ArrowSign>().Select(sign =>
            {
                // Each arrow starts hidden, is named after its sign and carries a child sprite
                // model.
                GameObject arrow = Hidden(Node(sign.ToString(), face.transform, typeof(Arrow)));
                arrow.transform.localPosition = offsets[(int)sign];
                arrow.GetComponent<Arrow>().arrowSign = sign;
                Node("Model", arrow.transform, typeof(SpriteRenderer));
                return arrow;
            }).ToArray();
            return face;
        }).ToArray();

        // The camera rig turns around the cube (swipes up/down about its x axis, left/right about its z axis); a
        // pivot turns its camera to look down the rig's y axis at the face in view (the "floor" CameraManager
        // detects), rig z up; the camera keeps its view axis as its local z, as the camera shake expects.
        CameraManager cameraManager = Node("CameraRig", null, typeof(CameraManager)).GetComponent<CameraManager>();
        // 1 << 8 = 256, the mask of ArrowLayer only.
        cameraManager.arrowLayerMask = 1 << ArrowLayer;
        cameraManager.rotateSpeed = 10;
        Transform pivot = Node("CameraPivot", cameraManager.transform).transform;
        // Turning the pivot 90 degrees about x sends its local z to the rig's -y, so the camera at
        // local (0, 0, -4) ends up at rig (0, 4, 0), looking down at the cube's centre.
        pivot.localRotation = Quaternion.Euler(90, 0, 0);
        GameObject mainCamera = Node("Main Camera", pivot, typeof(Camera));
        mainCamera.tag = "MainCamera";
        mainCamera.transform.localPosition = new Vector3(0, 0, -4);

        // A small character that falls onto the cube and stands on it, its picture facing the camera.
        GameObject roo = Node("Roo", null, typeof(Rigidbody), typeof(GravityBody), typeof(StickToGround));
        // Starts 1.5 above the cube's centre, clear of the top face at 0.5, and is pulled in by
        // the cube's attracter.
        roo.transform.position = new Vector3(0, 1.5f, 0);
        roo.GetComponent<GravityBody>().atrracter = cube.GetComponent<GravityAttracter>();
        roo.GetComponent<StickToGround>().origin = cube.transform;
        Node("RooSprite", roo.transform, typeof(SpriteRenderer), typeof(Billboard));

        // Prefabs sit under an inactive holder, so they only run as clones.
        Transform prefabs = Hidden(Node("Prefabs", null)).transform;
        // The swipe effect's image field points to its own Image, and its wrong-swipe child starts
        // hidden.
        GameObject effect = UI("SwipeEffect", prefabs, 0, 0, 300, 600, typeof(Image), typeof(SwipeEffect));
        effect.GetComponent<SwipeEffect>().image = effect.GetComponent<Image>();
        effect.GetComponent<SwipeEffect>().wrongSwipe = Hidden(UI("WrongSwipe", effect.transform, 0, 0, 300, 300, typeof(Image)));
        GameObject winParticle = Node("WinParticle", prefabs, typeof(ParticleSystem), typeof(ParticleTimer));

        Transform canvas = Canvas();
        // A half-transparent black layer over the whole screen, handed to ContextMenu as panel.
        GameObject panel = UI("Panel", canvas, 0, 0, Screen.width, Screen.height, typeof(Image));
        panel.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
        GameObject topUI = UI("TopUI", canvas, 0, 700, 1000, 300);
        GameObject logo = UI("Logo", topUI.transform, 0, 0, 800, 200, typeof(Text));
        logo.GetComponent<Text>().text = "Swiperoo";

        GameObject menuRoot = UI("MenuPanel", canvas, 0, -200, 1080, 1200);
        // The order matters: the last entry, RemoveAdButton, is the one AdService gets as removeAd
        // further down.
        GameObject[] menu =
        {
            Button("PlayButton", "play", menuRoot.transform, 300, "Play"),
            Button("SettingsButton", "settings", menuRoot.transform, 150),
            Button("CloudButton", "leaderboard", menuRoot.transform, 0),
            Button("StatsButton", "stats", menuRoot.transform, -150),
            Button("MoreGamesButton", "more_games", menuRoot.transform, -300),
            Button("RemoveAdButton", "remove_ads", menuRoot.transform, -450, "RemoveAd"),
        };
        GameObject musicButton = Button("MusicButton", "music_on", menuRoot.transform, 300);
        Text musicLabel = musicButton.GetComponentInChildren<Text>();
        // Removing SetLocalization leaves the label's text to SoundManager, which gets this same
        // label as UISound; the button therefore differs from the other localized buttons.
        UnityEngine.Object.Destroy(musicLabel.GetComponent<SetLocalization>());
        GameObject[] settings =
        {
            Hidden(musicButton),
            Hidden(Button("RestoreButton", "restore", menuRoot.transform, 150)),
            Hidden(Button("LanguageButton", "language", menuRoot.transform, 0)),
        };
        GameObject[] cloud =
        {
            Hidden(Button("LeaderboardButton", "leaderboard", menuRoot.transform, 300)),
            Hidden(Button("AchievementButton", "achievement", menuRoot.transform, 150)),
        };

        // The score board is both a child of this panel and the first entry of the game-over list
        // that ContextMenu gets.
        GameObject gameOverPanel = UI("GameOverPanel", canvas, 0, 300, 1000, 600);
        GameObject scoreBoard = UI("ScoreBoard", gameOverPanel.transform, 0, 0, 1000, 600);
        Text gameOverTitle = Label("GameOverTitle", scoreBoard.transform, 0, 200);
        Text goScore = Label("GoScore", scoreBoard.transform, 0, 50);
        Text goBest = Label("GoBest", scoreBoard.transform, 0, -50);
        GameObject gameOverItems = UI("GameOverItems", canvas, 0, -300, 1000, 600);
        GameObject[] gameOver =
        {
            scoreBoard,
            Button("ReplayButton", "replay", gameOverItems.transform, 150),
            Button("HomeButton", "home", gameOverItems.transform, 0),
            Button("ShareButton", "share", gameOverItems.transform, -150),
        };

        // Game play UI: score, pause button, and last the tutorial's label with its end button.
        GameObject scorePanel = Hidden(UI("ScorePanel", canvas, -300, 893, 300, 150));
        // The score label starts at "0" and is shared by ScoreManager (score) and Control
        // (scoreText).
        Text score = Label("Score", scorePanel.transform, 0, 0, "0");
        GameObject pauseButton = Hidden(UI("PauseButton", canvas, 400, 893, 120, 120, typeof(Image)));
        GameObject tutorialLabel = Hidden(UI("TutorialLabel", canvas, 0, 893, 800, 150));
        Localized("tutorial", tutorialLabel.transform);
        Button("TutorialEndButton", "ok", tutorialLabel.transform, -100);
        // The hint under the cube starts hidden and is given to ScoreManager as its tutorial
        // field.
        GameObject scoreHint = Hidden(Localized("swipe_to_the_direction", canvas, 0, -600).gameObject);

        GameObject timeBar = UI("TimeLoader", canvas, 0, 800, 1000, 30, typeof(TimeLoader));
        TimeLoader timeLoader = timeBar.GetComponent<TimeLoader>();
        // The fill is as large as the bar itself, 1000 by 30, and is what TimeLoader gets as full.
        timeLoader.full = UI("TimeFill", timeBar.transform, 0, 0, 1000, 30, typeof(Image)).GetComponent<Image>();

        GameObject dontTap = Hidden(UI("DontTap", canvas, 0, -500, 600, 120, typeof(Text), typeof(DontTap)));
        GameObject pauseMenu = Hidden(UI("PauseMenu", canvas, 0, 0, 800, 600));
        Button("ResumeButton", "resume", pauseMenu.transform, 100);
        Button("PauseHomeButton", "home", pauseMenu.transform, -100);
        GameObject ouch = Hidden(UI("Ouch", canvas, 0, 300, 400, 400, typeof(Image)));
        GameObject reviveOption = Hidden(UI("ReviveOption", canvas, 0, 0, 600, 200));
        GameObject effects = UI("Effects", canvas, 0, 0, 10, 10);
        GameObject winSpawner = UI("WinParticleSpawner", canvas, 0, 300, 10, 10);

        // The tutorial's hand is both the hand object and, through handT, its transform; the hand
        // is drawn at 0.7 scale.
        GameObject tutorial = Hidden(UI("Tutorial", canvas, 0, -100, 600, 600, typeof(Tutorial)));
        Tutorial tut = tutorial.GetComponent<Tutorial>();
        tut.hand = UI("Hand", tutorial.transform, 0, -50, 200, 200, typeof(Image));
        tut.handT = tut.hand.transform;
        tut.arrow = UI("Arrow", tutorial.transform, 0, 0, 100, 300, typeof(Image));
        tut.handScale = new Vector2(0.7f, 0.7f);

        GameObject loading = UI("Loading", canvas, 0, -850, 100, 100, typeof(Image), typeof(Loading));

        // ContextMenu gets every group of panels it switches between: the menu, game play,
        // settings, cloud services and game-over lists, plus the single roots they hang under.
        ContextMenu contextMenu = Node("ContextMenu", null, typeof(ContextMenu)).GetComponent<ContextMenu>();
        contextMenu.menuPanel = menu;
        contextMenu.gamePlayPanel = new[] { scorePanel, pauseButton, tutorialLabel };
        contextMenu.settingsPanel = settings;
        contextMenu.cloudServicesPanel = cloud;
        contextMenu.gameOverPanels = gameOver;
        contextMenu.gameOverTitle = gameOverTitle;
        contextMenu.tutorialLabel = tutorialLabel;
        contextMenu.panel = panel;
        contextMenu.TOP_UI = topUI;
        contextMenu.reviveOption = reviveOption;
        contextMenu.dontTap = dontTap;
        contextMenu.logo = logo;
        contextMenu.menuPanelRoot = menuRoot;
        contextMenu.gameOverPanel = gameOverPanel;
        contextMenu.gameOverItemRoot = gameOverItems;
        contextMenu.pauseMenu = pauseMenu;
        // The capture panel and its blank sprite share the size 360 by 640.
        contextMenu.capturePanel = UI("CapturePanel", canvas, 0, 0, 360, 640, typeof(Image)).GetComponent<Image>();
        contextMenu.capturePanel.sprite = Blank("Capture", 360, 640);
        contextMenu.rawFaulty = UI("RawFaulty", scoreBoard.transform, 0, -200, 360, 640, typeof(Image)).GetComponent<Image>();
        contextMenu.timeLoader = timeBar;

        // Manage gets the camera rig, the six face roots in the order of the rotations above, the
        // cube, the main camera and the win particle's prefab and spawner.
        Manage manage = Node("Manage", null, typeof(Manage)).GetComponent<Manage>();
        manage.cameraManager = cameraManager;
        manage.rootArrowObjects = roots;
        manage.cube = cube;
        manage.camera = mainCamera;
        manage.topArrows = UI("TopArrows", canvas, 0, 600, 300, 100);
        manage.tutorial = tutorial;
        manage.ouch = ouch;
        manage.ouchImage = ouch.GetComponent<Image>();
        manage.wrongSwipeSprite = Blank("WrongSwipe", 4, 4);
        manage.timeOutSprite = Blank("TimeOut", 4, 4);
        manage.winParticleSpawner = winSpawner;
        manage.winParticle = winParticle;
        manage.timeLoader = timeLoader;

        ScoreManager scoreManager = Node("ScoreManager", null, typeof(ScoreManager)).GetComponent<ScoreManager>();
        scoreManager.score = score;
        scoreManager.tutorial = scoreHint;
        scoreManager.goScore = goScore;
        scoreManager.goBest = goBest;

        // Difficulty gets the same DontTap text that ContextMenu shows and hides.
        Node("Difficulty", null, typeof(Difficulty)).GetComponent<Difficulty>().dontTap = dontTap.GetComponent<Text>();

        SoundManager sound = Node("SoundManager", null, typeof(SoundManager)).GetComponent<SoundManager>();
        // A local helper: each sound is an AudioSource on its own child of the SoundManager
        // object, named for the field it fills.
        AudioSource Sound(string name) => Node(name, sound.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        sound.point = Sound("point");
        sound.swipe = Sound("swipe");
        sound.slowDown = Sound("slowDown");
        sound.gameOver = Sound("gameOver");
        sound.dontTap = Sound("dontTap");
        sound.cheerSound = Sound("cheer");
        sound.UISound = musicLabel;

        Node("ColorList", null, typeof(ColorList));
        Node("SwipeGesture", null, typeof(SwipeGesture));
        Control control = Node("Control", null, typeof(Control)).GetComponent<Control>();
        control.swipeToDir = UI("SwipeToDir", canvas, 0, -700, 200, 200, typeof(Image));
        control.scoreText = score.gameObject;

        // The pool makes clones of the hidden SwipeEffect prefab under the Effects object and
        // keeps at least 3 of them.
        SwipeEffectsPool pool = Node("SwipeEffectsPool", null, typeof(SwipeEffectsPool)).GetComponent<SwipeEffectsPool>();
        pool.rootObj = effects;
        pool.arrowEffect = effect;
        pool.minPoolObject = 3;

        // menu[menu.Length - 1] is RemoveAdButton, so this depends on it staying the last entry of
        // the menu array.
        Node("AdService", null, typeof(AdService)).GetComponent<AdService>().removeAd = menu[menu.Length - 1];
        Node("Store", null, typeof(IStoreEvents));
        Node("CloudService", null, typeof(CloudService));
        Node("Analytics", null, typeof(CAnalytics));
        // global:: is needed because, inside Scenes, the plain name Stat means the method that
        // builds the "Stat" scene, not the component type.
        Node("Stat", null, typeof(global::Stat));
        Node("FPSHandler", null, typeof(FPSHandler));
    }

    /// <summary>The stats page: five figures, Share and Back.</summary>
    public static void Stat()
    {
        Transform canvas = Canvas();
        StatPage page = Node("StatPage", null, typeof(StatPage)).GetComponent<StatPage>();
        // The row for index i sits at y = 500 - 150i (500, 350, 200, 50, -100), with the caption
        // at x -200 and the value at x 250; the value labels are named "UI" plus the key.
        string[] keys = { "best_score", "game_played", "total_score", "avg", "time_spent" };
        Text[] values = keys.Select((key, i) =>
        {
            Localized(key, canvas, -200, 500 - 150 * i);
            return Label("UI" + key, canvas, 250, 500 - 150 * i);
        }).ToArray();
        // These indices follow the keys' order above, so reordering the keys means reordering
        // these assignments as well.
        page.UIBestScore = values[0];
        page.UIGamePlayed = values[1];
        page.UITotalScore = values[2];
        page.UIAvg = values[3];
        page.UITimeSpent = values[4];
        Button("ShareButton", "share", canvas, -400);
        Button("BackButton", "back", canvas, -550);
    }

    /// <summary>The other games as a carousel of cards with pagination dots.</summary>
    public static void MoreGamesScene()
    {
        Transform canvas = Canvas();
        // Of the four scenes, only this one is given an EventSystem.
        Node("EventSystem", null, typeof(EventSystem));
        Localized("more_games", canvas, 0, 800);
        Transform prefabs = Hidden(Node("Prefabs", null)).transform;
        // The card prefab is tagged "Cell" and its hidden image child "CellChild"; the dot prefab
        // below is the one the pagination gets.
        GameObject cell = UI("Cell", prefabs, 0, 0, 480, 480, typeof(GamesCell));
        cell.tag = "Cell";
        Hidden(UI("ImageView", cell.transform, 0, 0, 480, 480, typeof(RawImage))).tag = "CellChild";
        GameObject dot = UI("Dot", prefabs, 0, 0, 30, 30);
        UI("Image", dot.transform, 0, 0, 30, 30, typeof(Image));

        GameObject slideView = UI("SlideView", canvas, 0, 0, 1080, 600);
        // A hidden 480 by 480 image with a 480 by 480 texture, handed to the snap as iView,
        // matching the card's size.
        RawImage sample = Hidden(UI("CardSize", canvas, 0, 0, 480, 480, typeof(RawImage))).GetComponent<RawImage>();
        sample.texture = new Texture2D(480, 480);
        ScrollRectSnap snap = Node("ScrollRectSnap", null, typeof(ScrollRectSnap)).GetComponent<ScrollRectSnap>();
        snap.itemView = slideView;
        // A 10 by 10 marker at the canvas's centre, given to the snap as its centre.
        snap.center = (RectTransform)UI("Center", canvas, 0, 0, 10, 10).transform;
        snap.pagination = UI("Pagination", canvas, 0, -400, 600, 40);
        snap.dot = dot;
        snap.iView = sample;
        MoreGames moreGames = Node("MoreGames", null, typeof(MoreGames)).GetComponent<MoreGames>();
        moreGames.scrollRectSnap = snap;
        moreGames.slideView = slideView;
        moreGames.cell = cell;
    }

    /// <summary>The language page: the 21 languages, chosen with Localize.ChangeLanguage.</summary>
    public static void Language()
    {
        Transform canvas = Canvas();
        Node("LanguagePage", null, typeof(LanguagePage));
        Localized("language", canvas, 0, 850);
        // Each language gets one label named and captioned with its enum name at y = 700 - 70
        // times its value, so a language with value 20 lands at -700.
        foreach (Localize.Languages l in Enum.GetValues(typeof(Localize.Languages)))
            Label(l.ToString(), canvas, 0, 700 - 70 * (int)l, l.ToString());
    }
}
