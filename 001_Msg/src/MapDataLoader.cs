/*
 * Builds the playable board and puts characters on it. Start loads and checks save data,
 * initializes block positions and builds the main map. spawnMapByMapPack gives each tile of the
 * active map a type, taken from map-data strings or from a random id, links the paths, spawns the
 * player from the pool and places two random NPCs. DoSwitchMap sets the camera mode and runs the
 * SwitchMap coroutine, which takes the player and NPCs off the old map, rebuilds the tiles and
 * moves everyone to an entrance tile. isSwitchMaping is true while a build runs, and DoSwitchMap
 * refuses to start while it is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Runtime.CompilerServices;
using System.Collections;
using System;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class MapDataLoader : MonoBehaviour
{
    [Header("プレハブ")]
    public PoolBehaviour CharacterPool;

    [Header("物件を作成用のセレクト")]
    public MapDataConverter mapDataConverter;
    public MasuSelecter masuSelecter;
    public CharacterSelecter characterSelecter;

    public Masu StartMasu;
    public Masu LoadDataStartMasu;
    /// <summary>
    /// Indexed by (int)MapName, so the element order must follow the enum values and every map must
    /// have an entry.
    /// </summary>
    public GameObject[] Maps;

    /// <summary>
    /// Set by both build paths and cleared when they finish; DoSwitchMap returns early while it is
    /// true, and Start waits on it.
    /// </summary>
    public bool isSwitchMaping;
    MapData CurrentMapData;
    public MapName CurrentMapName;

    /// <summary>
    /// SwitchMap starts the player on the first tile whose type equals this value; nothing in this
    /// class writes it.
    /// </summary>
    public MasuType PreviousEntranceType;

    public Dictionary<string, Dictionary<int, Sprite>> SpriteCatchDataDictionary 
    = new Dictionary<string, Dictionary<int, Sprite>>();
    public Dictionary<string, Sprite> SpriteQuickCatchDictionary
    = new Dictionary<string, Sprite>();

    public Dictionary<string, Dictionary<int, MapImageData.SpriteAnimationInfo[]>> textureAnimationCatchDicetionary
    = new Dictionary<string, Dictionary<int, MapImageData.SpriteAnimationInfo[]>>();


    /// <summary>
    /// Order matters: save data is loaded and checked first, then block positions are initialized,
    /// then the main map is built, and only after that is a saved non-main map restored.
    /// </summary>
    public IEnumerator Start()
    {
        if (!mapDataConverter.AllowConverterData)
        {
            DRAGameMaster.Instance.LoadData(MonoSingleton<DRAUserData>.Instance.IkuseiData.InGameData);
        }

        DRAGameMaster.Instance.CheckSaveData();

        //MapPos Init
        yield return mapDataConverter.GetAllBlocksInit();
        //IslandInit
        if (DataConvertBase<DataManager>.Instance)
            masuSelecter.InitMasuSelecter(DataConvertBase<DataManager>.Instance.GetDataByKey(MasterSubDataKeys.MapTileList));


        // With save data the main map is always built first, so NPCs and the player exist before
        // any switch; an empty LastMapName leaves the game on the main map.
        if (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA != null)
        {
            spawnMapByMapPack(MapName.MainMap);
            // spawnMapByMapPack clears the flag at its end; waiting here also means DoSwitchMap's
            // guard will not refuse the restore below.
            yield return new WaitUntil(() => { return !isSwitchMaping; });

            if (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName.Length > 0)
            {
                // LastMapName must be the exact name of a MapName member, or Enum.Parse throws.
                if (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName != MapName.MainMap.ToString())
                    DoSwitchMap((MapName)Enum.Parse(typeof(MapName), DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName));
            }


        }
        else
        {
            spawnMapByMapPack(MapName.MainMap);
        }


    }

    /// <summary>
    /// Builds a map in one synchronous pass for the first load. It relies on Start having already
    /// run GetAllBlocksInit, and it creates a new player from the pool, which SwitchMap does not
    /// do.
    /// </summary>
    void spawnMapByMapPack(MapName targetMap)
    {
        isSwitchMaping = true;
        Dictionary<int, List<string>> masuMapSetting;
        // Every map is hidden and only the target is shown, so tiles are read from that map alone.
        foreach (var x in Maps)
        {
            x.SetActive(false);
        }

        Maps[(int)targetMap].SetActive(true);

        // If no data manager exists the dictionary stays empty, and every non-road tile then gets
        // a random type.
        masuMapSetting = new Dictionary<int, List<string>>();
        if (DataConvertBase<DataManager>.Instance)
        {
            masuMapSetting = DataConvertBase<MapDataManager>.Instance.GetDataByKey(targetMap);
            // Entries containing "X" are removed first, and the remaining entries are then read by
            // the same index i as the sorted tiles. A row must therefore keep an entry at each
            // index where a non-road tile sits, or indexing throws.
            foreach (var key in masuMapSetting.Keys)
            {
                masuMapSetting[key].RemoveAll(x => { return x.Contains("X"); });
            }
        }

        foreach (var id in mapDataConverter.Main2DCSVData.Keys)
        {
            int totalMasuNumber = mapDataConverter.Main2DCSVData[id].Count;

            // Sorts by descending x, so index 0 is the rightmost tile; x values 1, 3, 2 become 3,
            // 2, 1.
            mapDataConverter.Main2DCSVData[id].Sort((x, y) => -x.position.x.CompareTo(y.position.x));

            for (int i = 0; i < totalMasuNumber; i++)
            {
                // Road-tagged tiles always become Road, whatever the map data holds at that index.
                if (mapDataConverter.Main2DCSVData[id][i].CompareTag("Road"))
                {
                    masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[id][i].gameObject, MasuType.Road);
                }
                else
                {
                    // Only the text before the first '|' is used. "7|abc" gives "7", and an empty
                    // entry falls through to a random id.
                    var result = "";
                    if (masuMapSetting.Keys.Count > 0)
                    {
                        string[] data;
                        data = masuMapSetting[id][i].Split('|');
                        if (data.Length > 0) result = data.First();
                        else result = masuMapSetting[id][i];
                    }
                    // Random.Range with ints excludes the upper bound, so the id is 4 through 15.
                    if (result.Length == 0) result = UnityEngine.Random.Range(4, 16).ToString();

                    masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[id][i].gameObject, result);
                }

            }
        }
        // Paths are linked only after every tile in every row has its type.
        masuSelecter.SetPath();

        int CharId = -1;

        Debug.Log(" Current M_ID = " + MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID);
        // A positive stored m_ID is used as is; otherwise the default character is chosen and
        // written to the user data with rarity IKUSEI_CARD_RARITY_N.
        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID > 0)
        {
            CharId = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID;
        }
        else
        {
            CharId = GameMainParameter.Instance.DefaultCharacterId;
            MonoSingleton<DRAUserData>.Instance.IkuseiData.SetIkuseiCharacter(CharId, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N);
        }
        Debug.Log(" Final M_ID =" + CharId);
        var currentCharData = characterSelecter.GetCharacterDataByKey(CharId);

        // If the character data is missing, no player or NPCs are created, but the flag below is
        // still cleared.
        if (currentCharData != null)
        {
            var pool = CharacterPool.Create(StartMasu.gameObject);
            var player = pool.GetComponent<DraPlayer>();
            // The player pack shares the base property and learned skills held in the user's data.
            var playerPack = new DraSimpleCharacterPack()
            {
                BaseProperty = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property,
                LearnedSkillList = MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills
            };

            player.SetupPlayer(playerPack, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType, currentCharData);
            // LoadDataStartMasu is used once and then cleared, so later builds fall back to
            // StartMasu.
            if (LoadDataStartMasu == null)
            {
                player.SetToMasuPosition(StartMasu);
            }
            else
            {
                player.SetToMasuPosition(LoadDataStartMasu);
                LoadDataStartMasu = null;
            }
            DRAGameMaster.Instance.Player = player;

            // Camera targets are bound before the position reset so that the reset works on the
            // new bindings.
            DRAGameMaster.Instance.mainGameCameraStateMachine.BindFollowTarget(DRAGameMaster.Instance.CameraFollowAndAimTarget, false);
            DRAGameMaster.Instance.mainGameCameraStateMachine.BindLookAtTarget(DRAGameMaster.Instance.CameraFollowAndAimTarget);
            DRAGameMaster.Instance.DoResetCameraPosition();

            // The move hint is recalculated with 6 before the same hint object is asked for two
            // random NPC tiles.
            DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(6);
            List<NowActiveNpcInfo> allNpcSpawnMasu = DRAGameMaster.Instance.Player.moveDirectionHint.GetRandomNPCMasu(2);
            CreateRandomNPC(allNpcSpawnMasu);

        }
        else
        {
            Debug.LogError(" Fail to load target character ID  => " + 0);
        }

        isSwitchMaping = false;
    }

    /// <summary>
    /// Entry point for switching maps. It drops calls made while a build is running, sets the
    /// camera mode (maps not listed keep the current mode) and records CurrentMapName before the
    /// coroutine starts.
    /// </summary>
    public void DoSwitchMap(MapName targetMap, bool skipLoading = false)
    {
        if (isSwitchMaping) return;

        isSwitchMaping = true;

        switch (targetMap)
        {
            case MapName.MainMap:
                DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeCameraMode(CameraMode.OutsideMode);
                break;
            case MapName.Cottage: case MapName.BeachHouse:
            case MapName.Hospital: case MapName.DokkiriHouse:
                DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeCameraMode(CameraMode.InsideMode_01);
                break;
        }

        CurrentMapName = targetMap;
        StartCoroutine(SwitchMap(targetMap, skipLoading));

    }

    /// <summary>
    /// Calling this directly skips DoSwitchMap's guard and camera change, so it sets the flag
    /// itself.
    /// </summary>
    public IEnumerator SwitchMap(MapName targetMap, bool skipLoading = false)
    {
        isSwitchMaping = true;
        if (!skipLoading)
        {
            // The loading modal is closed at the end under the same skipLoading condition.
            Browser.ShowModal("LoadingModal", null);
        }

        yield return new WaitForSeconds(0.2f);

        masuSelecter.ClearMadData();

        // The player and NPCs are parented to this loader before the maps are deactivated, so they
        // are not disabled along with the old map's tile they hang under.
        foreach (var item in Npcs)
        {
            item.SetParent(this.transform);
        }
        DRAGameMaster.Instance.Player.transform.SetParent(this.transform);

        foreach (var x in Maps)
        {
            x.SetActive(false);
        }

        Maps[(int)targetMap].SetActive(true);

        //MapPos Init
        yield return mapDataConverter.GetAllBlocksInit();

        Dictionary<int, List<string>> masuMapSetting;

        // Tile typing repeats spawnMapByMapPack, with the same index alignment between the setting
        // rows and the tiles sorted by descending x.
        masuMapSetting = new Dictionary<int, List<string>>();
        if (DataConvertBase<DataManager>.Instance)
        {
            masuMapSetting = DataConvertBase<MapDataManager>.Instance.GetDataByKey(targetMap);
            foreach (var key in masuMapSetting.Keys)
            {
                masuMapSetting[key].RemoveAll(x => { return x.Contains("X"); });
            }
        }

        foreach (var id in mapDataConverter.Main2DCSVData.Keys)
        {
            int totalMasuNumber = mapDataConverter.Main2DCSVData[id].Count;

            mapDataConverter.Main2DCSVData[id].Sort((x, y) => -x.position.x.CompareTo(y.position.x));

            for (int i = 0; i < totalMasuNumber; i++)
            {
                if (mapDataConverter.Main2DCSVData[id][i].CompareTag("Road"))
                {
                    masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[id][i].gameObject, MasuType.Road);
                }
                else
                {
                    var result = "";
                    if (masuMapSetting.Keys.Count > 0)
                    {
                        string[] data;
                        data = masuMapSetting[id][i].Split('|');
                        if (data.Length > 0) result = data.First();
                        else result = masuMapSetting[id][i].Replace("E", "");
                    }
                    if (result.Length == 0) result = UnityEngine.Random.Range(4, 16).ToString();

                    masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[id][i].gameObject, result);
                }

            }
        }
        masuSelecter.SetPath();
        // The masu list is reset after the paths are set, so the search below sees the new map's
        // tiles.
        masuSelecter.ResetAllMasuList();

        Masu newStartMasu = null;

        // The start tile is chosen in this order: a tile of PreviousEntranceType; for maps other
        // than the main map, the first tile whose type name before '_' is "Entrance"; otherwise
        // the old StartMasu.
        newStartMasu = masuSelecter.GetAllMasuList().Find(x => { return x.GetMasuType() == PreviousEntranceType; });

        if (newStartMasu == null)
        {
            if (targetMap != MapName.MainMap)
            {
                newStartMasu = masuSelecter.GetAllMasuList()
                    .Find(x => { return x.masuType.ToString().Split('_').First() == "Entrance"; });
            }
        }

        StartMasu = newStartMasu != null ? newStartMasu : StartMasu;

        // The player and NPCs are parented under the new start tile before the player is
        // positioned on it.
        foreach (var item in Npcs)
        {
            item.SetParent(StartMasu.transform);
        }

        DRAGameMaster.Instance.Player.transform.SetParent(StartMasu.transform);

        DRAGameMaster.Instance.Player.SetToMasuPosition(StartMasu);

        DRAGameMaster.Instance.ExitCameraMoveMode();
        DRAGameMaster.Instance.DoResetCameraPosition();

        // Existing NPCs are moved rather than recreated, so the Npcs list does not grow on a
        // switch.
        DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(6);
        CharacterMoveDirectionHint.Instance.MoveNPCToRandomMasu(2);

        if (!skipLoading) LoadingModal.Instance.DoClose();

        // A short delay before clearing the flag, so DoSwitchMap cannot start a new switch at
        // once.
        yield return new WaitForSeconds(0.15f);
        isSwitchMaping = false;
    }

    /// <summary>
    /// Pairs each NPC with the tile info it stands on; ChangeNPCMasu replaces the list and
    /// GetClosestNpcMasu reorders it.
    /// </summary>
    List<NowActiveNpcInfo> NPCMasuList = new List<NowActiveNpcInfo>();

    /// <summary>
    /// Transforms of NPCs created by CreateRandomNPC; entries are added here and never removed in
    /// this class.
    /// </summary>
    public List<Transform> Npcs = new List<Transform>();
    /// <summary>
    /// For each given tile, takes a character from the pool, rerolls until the character id is
    /// unique within this call, places the NPC on that tile and stores its NPC data on the tile.
    /// </summary>
    public void CreateRandomNPC(List<NowActiveNpcInfo> bornMasuList)
    {
        List<int> characterIdList = new List<int>();
        foreach (var masu in bornMasuList)
        {
            var pool = CharacterPool.Create(StartMasu.gameObject);
            var player = pool.GetComponent<DraPlayer>();

            Npcs.Add(player.transform);

            var NPCList = PickNPC();

            //警告:キャラクターがマスよりも多いとエラが発生する可能性
            while (characterIdList.Contains(NPCList.m_ID))
            {
                NPCList = PickNPC();
            }

            characterIdList.Add(NPCList.m_ID);
            Masu masu2 = masu.currentMasu;

            SetUpNPCData(player, masu2, NPCList);
            // The data stored on the tile is what ChangeNPCMasu later hands on to the NPC's next
            // tile.
            SendNPCDataToMasu(masu2, NPCList);
            masu.npc = player;
            NPCMasuList.Add(masu);
            Debug.Log($"Create NPC {NPCList.Name}");
        }

    }

    /// <summary>
    /// Picks uniformly among all characters except the player's own m_ID. With 5 candidates the
    /// index is 0 to 4, and with none ElementAt throws. The query is deferred, so Count and
    /// ElementAt each run it again.
    /// </summary>
    CharacterGrothTable.CharacterList PickNPC()
    {
        var TempList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary()
        .Where(u => u.m_ID != MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID);
        int index = UnityEngine.Random.Range(0, TempList.Count());
        return TempList.ElementAt(index);
    }

    /// <summary>
    /// Holds one reusable challenge NPC together with the character id it currently shows.
    /// </summary>
    public class ChallengeCardNPCData
    {
        public DraPlayer NPC;
        public int NPCid;
    }

    public ChallengeCardNPCData ChallengeCardNPC;

    /// <summary>
    /// The character is looked up by sprite id. The first call creates the NPC and places it on the
    /// tile with uId 71; later calls reuse the object, set it up again and reactivate it without
    /// moving it. NPCid stores the character's m_ID, not npcID.
    /// </summary>
    public void CreateChallengeCardNPC(int npcID)
    {
        CharacterGrothTable.CharacterList ChallengeNPCMasu = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(npcID.ToString());
        if (ChallengeCardNPC == null)
        {
            var pool = CharacterPool.Create(StartMasu.gameObject);
            ChallengeCardNPC = new ChallengeCardNPCData();
            ChallengeCardNPC.NPC = pool.GetComponent<DraPlayer>();
            var masu = MasuSelecter.Instance.GetMasuByuId(71);
            SetUpNPCData(ChallengeCardNPC.NPC, masu, ChallengeNPCMasu);
        }
        else
        {
            var currentCharData = characterSelecter.GetCharacterDataByKey(ChallengeNPCMasu.m_ID);
            var playerPack = new DraSimpleCharacterPack()
            {
                BaseProperty = new CharacterPropertyBase.CharacterSimplePropertyPack(),
                LearnedSkillList = new DraCharacterSkill.CharacterSkillPack()
            };

            ChallengeCardNPC.NPC.SetupPlayer(playerPack, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType, currentCharData);
            ChallengeCardNPC.NPC.gameObject.SetActive(true);
        }
        ChallengeCardNPC.NPCid = ChallengeNPCMasu.m_ID;
    }

    /// <summary>
    /// Only hides the NPC; CreateChallengeCardNPC must have run first, or ChallengeCardNPC is null.
    /// </summary>
    public void KillChallengeCardNPC()
    {
        ChallengeCardNPC.NPC.gameObject.SetActive(false);
    }

    /// <summary>
    /// NPCs get empty property and skill packs but use the player's InclinationType, then are
    /// placed on the given tile.
    /// </summary>
    void SetUpNPCData(DraPlayer npc, Masu masu, CharacterGrothTable.CharacterList NPCMasu)
    {
        int CharId = NPCMasu.m_ID;

        var currentCharData = characterSelecter.GetCharacterDataByKey(CharId);

        var playerPack = new DraSimpleCharacterPack()
        {
            BaseProperty = new CharacterPropertyBase.CharacterSimplePropertyPack(),
            LearnedSkillList = new DraCharacterSkill.CharacterSkillPack()
        };

        npc.SetupPlayer(playerPack, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType, currentCharData);


        npc.SetToMasuPosition(masu);


    }

    /// <summary>
    /// The NPC list comes from the character's SpriteId, parsed as an int, and the player's card
    /// rarity; a non-numeric SpriteId makes int.Parse throw.
    /// </summary>
    void SendNPCDataToMasu(Masu goal, CharacterGrothTable.CharacterList NPCMasu)
    {
        DraIkuseiEnums.CardRarity rare;
        rare = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.CardRarity;

        var SpriteId = NPCMasu.SpriteId;
        var NPCList = DataConvertBase<CharacterDataManager>.Instance.GetNPCList(int.Parse(SpriteId), rare);
        goal.SetNPCData(NPCList);
    }

    public void ChangeNPCMasu(List<NowActiveNpcInfo> goalMasuInfo)
    {
        // The goals must match the tracked NPCs one to one by index; otherwise nothing changes.
        if (goalMasuInfo.Count != NPCMasuList.Count) return;

        int index = 0;
        List<NowActiveNpcInfo> NPCList = new List<NowActiveNpcInfo>();

        List<int> characterIdList = new List<int>();
        foreach (var item in NPCMasuList)
        {
            var npc = item.npc;

            // Each NPC gets a newly picked character, with ids kept unique within this call as in
            // CreateRandomNPC.
            var NPCMasu = PickNPC();

            //警告:キャラクターがマスよりも多いとエラが発生する可能性
            while (characterIdList.Contains(NPCMasu.m_ID))
            {
                NPCMasu = PickNPC();
            }

            characterIdList.Add(NPCMasu.m_ID);

            SetUpNPCData(npc, goalMasuInfo[index].currentMasu, NPCMasu);
            Masu temp = item.currentMasu;
            // The new data is first written to the NPC's old tile and then moved to its goal tile,
            // which clears the old tile.
            SendNPCDataToMasu(temp, NPCMasu);
            temp.SendNPCDataToNextMasu(goalMasuInfo[index].currentMasu);

            // NowActiveNpcInfo is a class, so setting npc here also changes the caller's goal
            // entry.
            NowActiveNpcInfo info = goalMasuInfo[index];

            info.npc = npc;
            NPCList.Add(info);
            Debug.Log($"Move NPC {NPCMasu.Name} To {goalMasuInfo[index]}");

            index++;
        }

        NPCMasuList = NPCList;
    }

    /// <summary>
    /// Sorts the list in place by ascending distance and returns the nearest entry, which throws on
    /// an empty list. The new order persists, so it decides which goal index each NPC gets in the
    /// next ChangeNPCMasu.
    /// </summary>
    public NowActiveNpcInfo GetClosestNpcMasu()
    {
        NPCMasuList.Sort((a, b) => a.distanceToPlayer.CompareTo(b.distanceToPlayer));

        return NPCMasuList.First();
    }

    /// <summary>
    /// Nothing in this class writes distanceToPlayer; GetClosestNpcMasu only reads it.
    /// </summary>
    public class NowActiveNpcInfo
    {
        public DraPlayer npc;
        public Masu currentMasu;
        public int distanceToPlayer;
        public List<CharacterMoveDirectionHint.moveableMasuInfo> path;
    }
}
