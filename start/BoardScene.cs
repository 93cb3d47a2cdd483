// The DraMainGame scene as the scene holds it: DRAGameMaster, MapDataLoader with its converter, tile
// selecter and character selecter, the camera rig, the move hint and the five maps. A map's tiles stand
// where its MapDataManager rows put them (row r -> z = r, column c -> x = width - 1 - c, "X" = no tile),
// tagged "Road" or "Masu", under an "Island<n>" grandparent for a "|n" suffix. Built when the scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using static BootScene;

public static class BoardScene
{
    public const string SceneName = "DraMainGame";
    public const int TileLayer = 8;

    static readonly string[] tileMaterials =
    {
        "None", "Start", "Entrance", "Road", "Level", "Ability", "AbilityDouble", "Event", "Friend", "BattleZako",
        "BattleKyouteki", "BattleBoss", "Treasure", "RandomTreasure", "FreeCard", "CardShop", "EquipmentShop",
    };

    // The loader strips "X" cells from the sheet rows in place; the cells as read are kept here.
    static readonly ConditionalWeakTable<List<string>, string[]> cells_ = new ConditionalWeakTable<List<string>, string[]>();

    static List<GameObject> roots_;

    /// <summary>
    /// Builds the scene whenever SceneManager loads DraMainGame.
    /// </summary>
    public static void Join()
    {
        SceneManager.sceneLoaded -= onLoaded;
        SceneManager.sceneLoaded += onLoaded;
    }

    static void onLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == SceneName) Build();
    }

    public static DRAGameMaster Build()
    {
        roots_ = new List<GameObject>();
        var cam = Root("MainCamera").AddComponent<Camera>();
        cam.tag = "MainCamera";
        cam.orthographic = true;
        cam.orthographicSize = 10f;
        pose(cam.transform);
        var rig = Root<MainGameCameraStateMachine>("CameraRig");
        rig.cinemachineBrain = cam.gameObject.AddComponent<CinemachineBrain>();
        rig.defaultCamera = vcam(rig.gameObject, "DefaultCamera");
        foreach (CameraMode mode in Enum.GetValues(typeof(CameraMode)))
        {
            rig.NormalCameras.Add(vcam(rig.gameObject, "Normal" + mode));
            rig.ExploreCameras.Add(vcam(rig.gameObject, "Explore" + mode));
            var control = Child<CinemachineMovingController>(rig.gameObject, "ExploreController" + mode);
            control.Host = rig.ExploreCameras.Last();
            control.CameraTraceType = CinemachineMovingController.TraceType.CinemachineFramingTransposer;
            control.ViewCamera = cam;
            rig.ExploreCameraControllers.Add(control);
        }

        var hint = Root<CharacterMoveDirectionHint>("CharacterMoveDirectionHint");
        hint.UpDirection = Child<GoDirectionSimpleEvent>(hint.gameObject, "Up");
        hint.DownDirection = Child<GoDirectionSimpleEvent>(hint.gameObject, "Down");
        hint.LeftDirection = Child<GoDirectionSimpleEvent>(hint.gameObject, "Left");
        hint.RightDirection = Child<GoDirectionSimpleEvent>(hint.gameObject, "Right");
        hint.MoveableHintObject = Child<PoolBehaviour>(hint.gameObject, "MoveableHint");
        hint.MoveableHintObject.gameObject.SetActive(false);

        var master = Root<DRAGameMaster>("DRAGameMaster");
        master.mainCamera = cam;
        master.mainGameCameraStateMachine = rig;
        master.hitWorkableLayer = 1 << TileLayer;
        master.CameraFollowAndAimTarget = Root("CameraFollowAndAimTarget").transform;

        var loader = master.mapLoader = Root<MapDataLoader>("MapDataLoader");
        loader.mapDataConverter = loader.gameObject.AddComponent<MapDataConverter>();
        loader.masuSelecter = loader.gameObject.AddComponent<MasuSelecter>();
        loader.masuSelecter.MasuMaterials = tileMaterials.Select(n => Resources.Load<Material>("Masu_" + n)).ToList();
        loader.characterSelecter = loader.gameObject.AddComponent<CharacterSelecter>();
        loader.CharacterPool = playerTemplate(loader.gameObject);
        var maps = Root("Maps");
        loader.Maps = Enum.GetNames(typeof(MapName)).Select(n => buildMap(maps, (MapName)Enum.Parse(typeof(MapName), n))).ToArray();

        // A run saved in the game is read back before MapDataLoader.Start applies it.
        MonoSingleton<DRAUserData>.Instance.CheckDataAndLoad();
        // Board battles' effects: the boot scene's manager went with it, so one is built and kept for later battles.
        if (!EffectSpawnManager.Instance)
            Views.Apply(Root<EffectSpawnManager>("EffectSpawnManager").gameObject, "EffectSpawnManager");
        foreach (var go in roots_) go.SetActive(true);
        UnityEngine.Object.DontDestroyOnLoad(EffectSpawnManager.Instance);
        return master;
    }

    static GameObject buildMap(GameObject maps, MapName name)
    {
        var map = Child(maps, name.ToString());
        map.SetActive(name == MapName.MainMap);
        var sheet = MapDataManager.Instance.dataCore.TryGetValue(name, out var d) ? d : new Dictionary<int, List<string>>();
        foreach (var row in sheet)
        {
            var cells = cells_.GetValue(row.Value, r => r.ToArray());
            for (int c = 0; c < cells.Length; c++)
            {
                if (cells[c].Contains("X") || cells[c].Trim().Length == 0) continue;
                var part = cells[c].Trim().Split('|');
                var holder = map;
                if (part.Length > 1)
                {
                    var island = map.transform.Find("Island" + part[1])?.gameObject ?? Child(map, "Island" + part[1]);
                    holder = island.transform.Find("Tiles")?.gameObject ?? Child(island, "Tiles");
                }
                var tile = Child(holder, part[0]);
                tile.tag = part[0] == "Road" ? "Road" : "Masu";
                tile.layer = TileLayer;
                tile.AddComponent<MeshRenderer>();
                tile.transform.position = new Vector3(cells.Length - 1 - c, 0f, row.Key);
            }
        }
        return map;
    }

    /// <summary>
    /// The character prefab MapDataLoader pools: a dot-sprite body with two materials, its animation,
    /// footprints and sound.
    /// </summary>
    static PoolBehaviour playerTemplate(GameObject parent)
    {
        var go = Child(parent, "DraPlayer");
        go.SetActive(false);
        var player = go.AddComponent<DraPlayer>();
        var body = player.characterObj = Child(go, "Character");
        body.AddComponent<MeshRenderer>().materials = new[] { Resources.Load<Material>("CharacterFront"), Resources.Load<Material>("CharacterBack") };
        var anim = player.AnimationManager = go.AddComponent<CharacterAnimationManager>();
        anim.Animator = body.AddComponent<Animator>();
        anim.CharacterSpriteDictionary = go.AddComponent<CharacterSpriteDictionary>();
        player.characterFootPrint = go.AddComponent<CharacterFootPrint>();
        player.characterFootPrint.FrontMaterial = Resources.Load<Material>("FootPrintFront");
        player.characterFootPrint.BackMaterial = Resources.Load<Material>("FootPrintBack");
        player.SEPlayer = go.AddComponent<SimpleSEPlayer>();
        return go.AddComponent<PoolBehaviour>();
    }

    static CinemachineVirtualCamera vcam(GameObject parent, string name)
    {
        var cam = Child<CinemachineVirtualCamera>(parent, name);
        cam.gameObject.AddComponent<CinemachineFramingTransposer>();
        cam.gameObject.AddComponent<CinemachineComposer>();
        pose(cam.transform);
        return cam;
    }

    // Every camera looks straight down on the board, so the brain's blends end where they start.
    static void pose(Transform t)
    {
        t.position = new Vector3(4.5f, 30f, 7.5f);
        t.rotation = Quaternion.Euler(90f, 0f, 0f);
    }

    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        roots_.Add(go);
        return go;
    }

    static T Root<T>(string name) where T : Component => Root(name).AddComponent<T>();
}
