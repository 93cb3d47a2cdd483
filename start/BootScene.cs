// The boot scene as the boot scene would hold it: InitializeScene with its UI, the singletons the code
// reaches through Instance and the sheet managers. Objects are built inactive, their fields set, then
// activated in scene order, so every Awake runs before any Start. Fields not set here get blanks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Builds the boot objects into roots_ and activates them. Child and Child&lt;T&gt; are internal
/// because BoardScene, through its static import of this class, builds its own children with them.
/// </summary>
public static class BootScene
{
    /// <summary>
    /// The sheet managers in download order; each one's DataLink is its class name (DataManager sets
    /// its own).
    /// </summary>
    public static readonly Type[] SheetManagers =
    {
        typeof(DataManager), typeof(CommonTextManager), typeof(CharacterDataManager), typeof(SkillDataManager),
        typeof(ElementDataManager), typeof(EffectDataManager), typeof(EnemyDataManager), typeof(IkuseiCardDataManager),
        typeof(IkuseiEquipmenetDataManager), typeof(MapDataManager), typeof(MasuListManager), typeof(MissionDataManager),
        typeof(TreasureChestDataManager), typeof(EventGarellyDataManager),
    };

    /// <summary>
    /// The managers that the logic link's messages are drawn by (each message's Process looks one up),
    /// with those they call, in Awake order.
    /// </summary>
    static readonly Type[] RenderManagers =
    {
        typeof(PkgResourceManager), typeof(ShaderManager), typeof(FontManager), typeof(CameraManager),
        typeof(CameraPostEffectManager), typeof(CameraCaptureManager), typeof(ModelManager), typeof(LineManager),
        typeof(SpriteManager), typeof(Sprite3dManager), typeof(SpriteBurstManager), typeof(TextManager), typeof(BrainDriveGame),
    };

    /// <summary>
    /// Each name is loaded with Resources.Load in this order, so a clip's index in BgmList or
    /// SeList matches its index here; a name with no resource leaves a null entry.
    /// </summary>
    static readonly string[] bgmNames = { "V3_BGM_066", "V3_BGM_067", "V3_BGM_074", "V3_BGM_075", "V3_BGM_079", "V3_BGM_080", "V3_BGM_082" };
    static readonly string[] seNames = { "V3_SE_000", "V3_SE_001", "V3_SE_004", "V3_SE_005" };

    /// <summary>
    /// The top-level objects of the current Build in creation order, which is also their activation
    /// order; each Build replaces the list.
    /// </summary>
    static List<GameObject> roots_;

    public static InitializeScene Build()
    {
        // Must precede every Root call, since Root appends to this list.
        roots_ = new List<GameObject>();
        // Join unsubscribes before subscribing, so building the boot scene twice still builds the
        // board only once per load.
        BoardScene.Join();

        // The order of the Root calls below is the order the objects activate at the end of Build,
        // and so the order their Awakes run.
        Root<ResourceCache>("ResourceCache");
        var browser = Root<Browser>("Browser");
        browser.PageTop = Child(browser.gameObject, "PageTop").transform;
        var app = Root<AppBrowser>("AppBrowser");
        app.ViewHolder = Child(app.gameObject, "ViewHolder");
        Root<EventSystem>("EventSystem");
        Root<CamScaler>("CamScaler");
        buildDebugMenu(Root<DebugMenu>("DebugMenu"));
        var hud = Root<DebugHud>("DebugHud");
        hud.Panel = Child(hud.gameObject, "Panel");
        // The panel starts hidden, so the console lists the hud only once something activates its
        // panel.
        hud.Panel.SetActive(false);
        // The page name and the pointer each show on a panel of their own; the debug menu picks one.
        hud.FileNameText = AddLabel(Child(hud.Panel, "FileName"), "FileNameText", "");
        hud.RaycastInfoText = AddLabel(Child(hud.Panel, "RaycastInfo"), "RaycastInfoText", "");
        // The console prints its fps line only when the counter is in Normal mode, so it stays
        // silent from boot.
        Root<CodeStage.AdvancedFPSCounter.AFPSCounter>("AFPSCounter").OperationMode = CodeStage.AdvancedFPSCounter.OperationMode.Disabled;
        Root<FileSystemWrapper>("FileSystemWrapper");
        Root<PlayerSlot>("PlayerSlot");
        Root<HidController>("HidController");
        Root<Cfs.Downloader>("CfsDownloader");
        Root<MyGamePad>("MyGamePad");
        var audio = Root<AudioSystem>("AudioSystem");
        audio.Bgm = Child<AudioSource>(audio.gameObject, "Bgm");
        audio.aroundBgm = Child<AudioSource>(audio.gameObject, "aroundBgm");
        audio.BgmList = Array.ConvertAll(bgmNames, n => Resources.Load<AudioClip>(n));
        audio.SeList = Array.ConvertAll(seNames, n => Resources.Load<AudioClip>(n));
        var gm = Root<GameManager>("GameManager");
        // ObjectFolder is a root of its own rather than a child of GameManager, so it sits at the
        // scene top and activates separately.
        gm.ObjectFolder = Root("ObjectFolder");
        gm.TouchArea = Child<TouchArea>(gm.gameObject, "TouchArea");
        Root<GameMainParameter>("GameMainParameter");
        Root<DRAUserData>("DRAUserData");
        Root<DRACoinManager>("DRACoinManager");
        // BoardScene builds a replacement manager only when this one's Instance is gone.
        Views.Apply(Root<EffectSpawnManager>("EffectSpawnManager").gameObject, "EffectSpawnManager");
        var usami = Root<DraUsamiFileManager>("DraUsamiFileManager");
        // The private field is written by reflection while the object is still inactive, so its
        // Awake already sees the file; a missing data file makes ReadAllText throw and stops
        // Build.
        typeof(DraUsamiFileManager).GetField("OriUsamiCSVFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(usami, new TextAsset(System.IO.File.ReadAllText(DataFile("UsamiFlower.csv"))));
        // The master tables (debug menu rows) ship as a local pack; a content download replaces it.
        Game.G.FileSystem = new Game.UnionFileSystem(new Game.IFileSystem[] { new PackFileSystem(DataFile("master.tp")) });
        // StateManager is added before GachaSystem on the same object.
        var gacha = Root("GachaSystem");
        gacha.AddComponent<StateManager>();
        gacha.AddComponent<GachaSystem>();
        // Each manager gets a root named after its class, and the same name is passed to
        // Views.Apply.
        foreach (var t in SheetManagers)
        {
            var m = Root(t.Name);
            m.AddComponent(t);
            // DataLink is looked up as a public instance field and set on the component just
            // added; DataManager is skipped.
            if (t != typeof(DataManager)) t.GetField("DataLink").SetValue(m.GetComponent(t), t.Name);
            Views.Apply(m, t.Name);
        }
        // The array order is the Awake order of these managers.
        foreach (var t in RenderManagers) Views.Apply(Root(t.Name).AddComponent(t).gameObject, t.Name);
        // Built last, the boot screen is the last root and activates after every manager.
        var scene = buildInitializeScene();

        foreach (var go in roots_)
        {
            // This pass runs only after every root has been built, so placeholders and empty
            // collections go only where Build set nothing.
            Views.FillPlaceholders(go);
            // The true argument includes inactive children, such as the hidden hud panel.
            foreach (var c in go.GetComponentsInChildren<MonoBehaviour>(true)) emptyArrays(c);
        }
        // Activation is a separate pass, so every object is fully wired before any Awake runs.
        foreach (var go in roots_) go.SetActive(true);
        return scene;
    }

    static InitializeScene buildInitializeScene()
    {
        var scene = Root<InitializeScene>("InitializeScene");
        var canvas = Child(scene.gameObject, "Canvas");
        scene.Root = canvas.AddComponent<CanvasGroup>();
        scene.BackgroundGray = Child(canvas, "BackgroundGray");
        // Hidden at start.
        scene.BackgroundGray.SetActive(false);
        scene.VideoPlayer = Child<AppVideoPlayer>(canvas, "VideoPlayer");
        scene.ProgressPanel = Child(canvas, "ProgressPanel");
        scene.ProgressPanel.AddComponent<CanvasGroup>();
        scene.ProgressSlider = Child<Slider>(scene.ProgressPanel, "ProgressSlider");
        scene.ProgressText = Child<Text>(scene.ProgressPanel, "ProgressText");
        scene.DebugView = Child<InitializeDebugView>(canvas, "DebugView");
        scene.DebugView.DebugText = Child<Text>(scene.DebugView.gameObject, "DebugText");
        scene.DownloadPanel = Child<InitializeDownloadPanel>(canvas, "DownloadPanel");
        // This back-reference lets the download panel reach the scene that owns it.
        scene.DownloadPanel.InitializeScene = scene;

        var locker = scene.BootLocker = Child<InitializeBootLocker>(canvas, "BootLocker");
        locker.PasswordInputField = Child<InputField>(locker.gameObject, "PasswordInputField");
        locker.ErrorText = AddLabel(locker.gameObject, "ErrorText", "Wrong password");
        // The console's click command finds this button by its name "BootButton" or its label
        // "Boot".
        AddButton(locker.gameObject, "BootButton", "Boot", locker.OnBootButtonClick);

        var title = scene.TitleSelector = Child<InitializeTitleSelector>(canvas, "TitleSelector");
        title.AutostartToggle = AddToggle(title.gameObject, "AutostartToggle", "Autostart");
        title.UsePadToggle = AddToggle(title.gameObject, "UsePadToggle", "Use pad");
        title.UseDLLToggle = AddToggle(title.gameObject, "UseDLLToggle", "Use DLL");
        title.UseServerDataToggle = AddToggle(title.gameObject, "UseServerDataToggle", "Use server data");
        title.ForceUpdateGoogleDataToggle = AddToggle(title.gameObject, "ForceUpdateGoogleDataToggle", "Force update sheet data");
        title.AllowGoogleDataCatchToggle = AddToggle(title.gameObject, "AllowGoogleDataCatchToggle", "Cache sheet data");
        title.GoMainGame = AddToggle(title.gameObject, "GoMainGame", "Go to main game");
        title.CommitMessage = Child<TextMeshProUGUI>(title.gameObject, "CommitMessage");
        AddButton(title.gameObject, "StartButton", "Start", title.OnStartButtonClick);
        AddButton(title.gameObject, "SelectServerButton", "Select server", title.OnSelectServerButtonClick);

        // Because the selector is a child of the title selector, hiding the title hides it too.
        var servers = title.ServerSelector = Child<InitializeServerSelector>(title.gameObject, "ServerSelector");
        servers.ScrollList = Child<ScrollListBehaviour>(servers.gameObject, "ScrollList");
        servers.ScrollList.Content = Child(servers.ScrollList.gameObject, "Content").transform;
        // The pool's template item carries an Image and a TextMeshPro child named Text.
        servers.ItemPool = Child<PoolBehaviour>(servers.gameObject, "Item");
        servers.ItemPool.gameObject.AddComponent<Image>();
        Child<TextMeshProUGUI>(servers.ItemPool.gameObject, "Text");
        AddButton(servers.gameObject, "CloseButton", "Close", servers.OnCloseButtonClick);
        return scene;
    }

    static void buildDebugMenu(DebugMenu menu)
    {
        // The menu button sits outside MenuPanel, so it stays visible when the panel is hidden.
        AddButton(menu.gameObject, "MenuButton", "Debug menu", menu.OnMenuButtonClick);
        // The log shows on a panel of its own, hidden until the debug menu's log item shows it.
        var logPanel = Child(menu.gameObject, "LogPanel");
        logPanel.SetActive(false);
        menu.Log = AddLabel(logPanel, "Log", "");
        menu.MenuPanel = Child(menu.gameObject, "MenuPanel");
        menu.Title = AddLabel(menu.MenuPanel, "Title", "");
        // Items end up as children of MenuPanel; the console's click command matches children
        // named "Item:N" under this panel.
        menu.ItemPool = Child<PoolBehaviour>(menu.MenuPanel, "Item");
        AddLabel(menu.ItemPool.gameObject, "Text", "");
        AddButton(menu.MenuPanel, "BackButton", "Back", menu.OnBackButtonClick);
        AddButton(menu.MenuPanel, "HideButton", "Hide", menu.OnHideButtonClick);
    }

    /// <summary>
    /// Serialized arrays and lists the scene leaves unset are empty, never null, as Unity loads them.
    /// </summary>
    static void emptyArrays(MonoBehaviour c)
    {
        // Components from the assembly that declares GameObject are left untouched.
        if (c.GetType().Assembly == typeof(GameObject).Assembly) return;
        // Each level of the class chain is walked with DeclaredOnly, so a base class's private
        // fields are covered too. For B : A : MonoBehaviour, B's fields are checked, then A's.
        for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // The serialization rule: a field counts if it is public or carries
                // [SerializeField], and not [NonSerialized].
                var serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute));
                // Non-null values are kept, so anything Build assigned survives.
                if (!serialized || f.GetValue(c) != null) continue;
                // Arrays become zero-length arrays of their element type, and List<T> fields get a
                // new empty list; other collection types are left null.
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
    }

    /// <summary>
    /// A file of data/, the folder beside views/.
    /// </summary>
    static string DataFile(string name) => System.IO.Path.Combine(EngineLoop.ViewsDir, "..", "data", name);

    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        // Created inactive, so adding components here defers their Awake until the final
        // activation pass.
        go.SetActive(false);
        // Registers the object for the final activation pass.
        roots_.Add(go);
        return go;
    }

    static T Root<T>(string name) where T : Component => Root(name).AddComponent<T>();

    internal static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // Passing false keeps the child's local position at zero relative to the parent.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Children are not added to roots_; they are created active and wake with their root.
    /// </summary>
    internal static T Child<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

    static Text AddLabel(GameObject parent, string name, string text)
    {
        var t = Child<Text>(parent, name);
        // AddLabel is also used for button captions and logs; an empty string counts as no text in
        // the console listing.
        t.text = text;
        return t;
    }

    /// <summary>
    /// A button whose click calls handler, as the scene's persistent onClick call does.
    /// </summary>
    static Button AddButton(GameObject parent, string name, string label, UnityEngine.Events.UnityAction handler)
    {
        var b = Child<Button>(parent, name);
        AddLabel(b.gameObject, "Text", label);
        // The listener is added at runtime, so the click works the same whether it comes from an
        // EventSystem or from the console calling OnPointerClick.
        b.onClick.AddListener(handler);
        return b;
    }

    static Toggle AddToggle(GameObject parent, string name, string label)
    {
        var t = Child<Toggle>(parent, name);
        // The caption goes on a child named Label, which the console reads as the toggle's label.
        AddLabel(t.gameObject, "Label", label);
        return t;
    }
}
