/*
 * Parses one downloaded text blob of mission tables into ID-keyed dictionaries and serves lookups
 * from them. DataProcess splits the blob on DataDownloader.DetachString and sends each section, by
 * its position, to a parser that skips the header row and splits the rest into comma-separated
 * columns. Mission rows must be parsed before battle-name rows, because battle names look up and
 * pick from MissionDictionary. Some getters fill in random enemies from EnemyDataManager where the
 * tables give none, and they store what they generate so later calls return the same data.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MissionDataManager : DataConvertBase<MissionDataManager>
{
    private Dictionary<int, MissionTable.MissionList> MissionDictionary = new Dictionary<int, MissionTable.MissionList>();

    private Dictionary<int, MissionTable.LevelTabList> LevelTabDictionary = new Dictionary<int, MissionTable.LevelTabList>();

    private Dictionary<int, MissionTable.LevelGroupNameList> LevelGroupNameDictionary =
        new Dictionary<int, MissionTable.LevelGroupNameList>();

    private Dictionary<int, MissionTable.BattleNameList> BattleNameDictionary =
        new Dictionary<int, MissionTable.BattleNameList>();

    private Dictionary<int, MissionTable.BattleDataList> BattleDataDictionary =
        new Dictionary<int, MissionTable.BattleDataList>();

    private Dictionary<int, MissionTable.IkuseiMissionDataList> IkuseiMissionDataDictionary =
        new Dictionary<int, MissionTable.IkuseiMissionDataList>();

	public bool useLog;

	protected const string dataLink = "YOUR_SPREADSHEET_ID";

	/// <summary>
	/// Counts sections across calls and is never reset here, so a second DataProcess call continues
	/// from the last section number instead of starting at 0; sections past index 5 are ignored.
	/// </summary>
	public int downloadIndex;

 public override IEnumerator LoadData()
    {
        // Waits on DataDownloader.Downloader as a coroutine, passing AfterDownload as the callback
        // and DataLink as the source.
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        // StringSplitOptions.None keeps empty sections, so each table stays at its expected
        // position even if one is blank.
        string[] dataUnits = data.Split(new string[1] { DataDownloader.DetachString }, System.StringSplitOptions.None);

        // i walks this call's sections while downloadIndex picks the parser, so both advance
        // together.
        for (int i = 0; i < dataUnits.Length; i++, downloadIndex++)
        {
            var dataUnit = dataUnits[i];

            switch (downloadIndex)
            {
                case 0:
                    setUpMissionData(dataUnit);
                    break;

                case 1:
                    setUpTabData(dataUnit);
                    break;

                case 2:
                    setUpLevelGroupData(dataUnit);
                    break;
                
                case 3:
                    setUpBattleNameData(dataUnit);
                    break;
                
                case 4:
                    setUpBattleData(dataUnit);
                    break;
                
                case 5:
                    setIkuseiMissionData(dataUnit);
                    break;
                
                default:
                    break;
            }
        }
    }

    #region ミッション

    /// <summary>
    /// Column 0 is the ID, 1 the logic type, 2 the description template and 3 the power value; the
    /// first line is a header and is skipped.
    /// </summary>
    private void setUpMissionData(string data)
    {
        var dataUnits = data.Split('\n');
        int typeForLogic = -1;
        // Declared outside the loop so a row with an empty description reuses the previous row's
        // template.
        var typeForView = "";

        for (int i = 1; i < dataUnits.Length; i++)
        {
            var units = dataUnits[i].Split(',');

            // Every row after the header must start with an integer, as int.Parse throws
            // otherwise, including on an empty line.
            var ID = int.Parse(units[0]);

            //ロジック用で使うからキャッシュしておく
            int.TryParse(units[1], out typeForLogic);

            int mission_Pow = 0;
             // A blank or non-numeric power becomes 0, which TryParse assigns on failure.
             int.TryParse(units[3], out mission_Pow);
            
            if (units[2] != "")
            {
                typeForView = units[2];
            }
            // The template is filled with this row's own power, so rows sharing one template still
            // get different text.
            string missionDescription = GetMissionDescription(typeForView, mission_Pow);

            // Dictionary.Add throws on a duplicate mission ID.
            MissionDictionary.Add(ID, new MissionTable.MissionList
            {
                mission_ID          = ID,
                mission_Type        = typeForLogic,
                mission_Description = missionDescription,
                mission_Pow = mission_Pow
            });
        }
    }

    /// <summary>
    /// Puts the number in place of every "&lt;mission_pow&gt;" token; for example "Clear
    /// &lt;mission_pow&gt; waves" with 5 gives "Clear 5 waves".
    /// </summary>
    private string GetMissionDescription(string oriDesc, int mission_pow)
    {
        string replceTgt = "<mission_pow>";
        if (!oriDesc.Contains(replceTgt))
        {
            return oriDesc;
        }
        else
        {
            return oriDesc.Replace(replceTgt, mission_pow.ToString());
        }
    }
    /// <summary>
    /// Builds a new list on each call.
    /// </summary>
    public List<MissionTable.MissionList> GetMissionDictionary()
    {
        return MissionDictionary.Values.ToList();
    }

    public MissionTable.MissionList GetMissionByID(int id)
    {
        // Throws KeyNotFoundException for an unknown ID.
        return MissionDictionary[id];
    }

    #endregion

    #region ハイエラルキータブ
    private void setUpTabData(string data)
    {
        var dataUnits = data.Split('\n');

        for (int i = 1; i < dataUnits.Length; i++)
        {
            var units = dataUnits[i].Split(',');

            // Column 0 is the tab ID and column 1 its name; a duplicate ID throws on Add.
            var ID = int.Parse(units[0]);
            var name = units[1];

            LevelTabDictionary.Add(ID, new MissionTable.LevelTabList
            {
                tab_Id = ID,
                tab_Name = name
            });
        }
    }
    public List<MissionTable.LevelTabList> GetLevelTabLists()
    {
        return LevelTabDictionary.Values.ToList();
    }
        public MissionTable.LevelTabList GetLevelTab(int TabID)
    {
        return LevelTabDictionary[TabID];
    }
    #endregion

    #region 塔グループ名
    private void setUpLevelGroupData(string data)
    {
        var dataUnits = data.Split('\n');

        // Kept across rows, so a blank tower cell inherits the tower name above it.
        var towerName = "";

        for (int i = 1; i < dataUnits.Length; i++)
        {
            var units = dataUnits[i].Split(',');

            var ID = int.Parse(units[0]);
            var tabID = int.Parse(units[1]);

            if(units[3] != "")
            {
                towerName = units[3];
            }

            // Column 4 must be an integer start level; column 2 is not read.
            int startLevel = int.Parse(units[4]);
            string groupName = GetHierarchyGroupName(startLevel);

            LevelGroupNameDictionary.Add(ID, new MissionTable.LevelGroupNameList
            {
                hierarchy_Group_Id = ID,
                tab_Id = tabID,
                hierarchy_Group_Name = groupName,
                tower_Name = towerName,
                start_Level = startLevel
            });
        }
    }

    /// <summary>
    /// Names a span of ten levels, so a start level of 11 gives "11~20階層".
    /// </summary>
    private string GetHierarchyGroupName(int startLevel) {
        return string.Format("{0}~{1}階層",startLevel, startLevel + 9);
    }

    public List<MissionTable.LevelGroupNameList> GetLevelGroupNameList()
    {
        return LevelGroupNameDictionary.Values.ToList();
    }
#endregion

#region ハイエラルキー
    private void setUpBattleNameData(string data){
        var dataUnits = data.Split('\n');

        for (int i = 1; i < dataUnits.Length; i++)
        {
            var units = dataUnits[i].Split(',');

            var hierarchyID = int.Parse(units[0]);
            var groupId = int.Parse(units[1]);
            var name = units[3];

            List<MissionTable.MissionList> missionList = new List<MissionTable.MissionList>();
            List<int> monsterIcon = new List<int>();

            // Columns 4 to 6 hold three mission IDs.
            for (int j = 4; j < 4+3; j++)
            {
                int missionId = 0;

                // A blank or non-numeric cell is replaced by a random existing mission, which
                // requires MissionDictionary to be filled already; a numeric ID missing from it
                // throws on the lookup below.
                if(!int.TryParse(units[j], out missionId)){
                    var rndMission = Random.Range(0, MissionDictionary.Count);
                    missionId = MissionDictionary.Keys.ToList()[rndMission];
                }
                missionList.Add(MissionDictionary[missionId]);
            }

            // Column 7 lists icon IDs separated by '/'; parts that fail to parse are dropped, so
            // "12/x/30" gives [12, 30].
            string[] enemy_unitsForIcon = units[7].Split('/');

            for (int j = 0; j < enemy_unitsForIcon.Length; j++)
            {
                int enemyIconID = 0;
                if (int.TryParse(enemy_unitsForIcon[j], out enemyIconID))
                {
                    monsterIcon.Add(enemyIconID);
                }
            }
            
            BattleNameDictionary.Add(hierarchyID, new MissionTable.BattleNameList
            {
                hierarchy_ID = hierarchyID,
                hierarchy_Group_Id = groupId,
                battle_Name = name,
                missionList = missionList,
                monsterIcon = monsterIcon
            });
        }
    }

    /// <summary>
    /// ハイエラルキー一覧取得
    /// </summary>
    /// <remarks>
    /// 
    ///  モンスタ-アイコンは設定されていなければランダムに設定する。
    /// </remarks>
    public List<MissionTable.BattleNameList> GetBattleNameDictionary(){

        //dataが無い場合に備えて
        for (int i = 0; i < BattleNameDictionary.Values.ToList().Count; i++)
        {
            // Only entries without icons are filled, and the icons are added to the stored list
            // itself, so later calls find them filled and keep the same icons.
            if(BattleNameDictionary.Values.ToList()[i].monsterIcon.Count == 0){
                int iconCount = 1;
                //階層によってアイコンの数が違う
                if(BattleNameDictionary.Values.ToList()[i].hierarchy_Group_Id < 41)
                {
                    // Groups with an ID below 41 get three random icons; the rest get one.
                    iconCount = 3;
                }
                for (int j = 0; j < iconCount; j++) {
                    // Random.Range with ints excludes the upper bound, so the index stays below
                    // the enemy count.
                    var rndMonster = Random.Range(0, DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary().Count);

                    BattleNameDictionary.Values.ToList()[i].monsterIcon.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary()[rndMonster].spriteID);
                }
            }
        }

        return BattleNameDictionary.Values.ToList();
    }

    public MissionTable.BattleNameList GetBattleNameList(int hierarchy_id)
    {
        return BattleNameDictionary[hierarchy_id];
    }
#endregion

#region 戦闘データ
    private void setUpBattleData(string data){
        var dataUnits = data.Split('\n');

        for (int i = 1; i < dataUnits.Length; i++)
        {
            var units = dataUnits[i].Split(',');

            // Columns 0 to 3 are battle ID, hierarchy ID, wave and battle type.
            var normal_battle_ID = int.Parse(units[0]);
            var hierarchyID = int.Parse(units[1]);
            var wave = int.Parse(units[2]);
            var battle_Type = int.Parse(units[3]);
            
            List<int> enemyList = new List<int>();

            // Reads enemy IDs from columns 4, 6 and 8 only; each must parse as an integer.
            for (int j = 4; j < 9; j = j + 2)
            {
                enemyList.Add(int.Parse(units[j]));
            }

            BattleDataDictionary.Add(normal_battle_ID, new MissionTable.BattleDataList{
                normal_battle_ID = normal_battle_ID,hierarchy_ID = hierarchyID,wave = wave,battle_Type = battle_Type,enemyList= enemyList,
                background_ID = 0
            });
        }
    }

    public List<MissionTable.BattleDataList> GetBattleDataList(){
        return BattleDataDictionary.Values.ToList();
    }

    /// <summary>
    /// ハイエラルキーIDからWave毎の敵リストを返す
    /// </summary>
    /// <returns>[Wave:敵リスト]</returns>
    public Dictionary<int,List<EnemyTable.EnemyList>> GetBattleEnemyListByHierarchyID(int hierarchyID){

        Dictionary<int,List<EnemyTable.EnemyList>> battleEnemylist = new Dictionary<int, List<EnemyTable.EnemyList>>();

        // Matches a hierarchy through the battle ID rather than the stored hierarchy_ID field:
        // integer division drops the last two digits, so battle 1203 belongs to hierarchy 12.
        foreach (var item in BattleDataDictionary)
        {
            if(item.Key / 100 == hierarchyID){
                var wave = item.Value.wave;
                List<EnemyTable.EnemyList> enemyList = new List<EnemyTable.EnemyList>();
                for (int j = 0; j < item.Value.enemyList.Count; j++)
                {
                    // Enemy IDs unknown to EnemyDataManager are skipped, so a wave can end up with
                    // fewer than three enemies or none.
                    if(DataConvertBase<EnemyDataManager>.Instance.IsEnemyExist(item.Value.enemyList[j]))
                    {
                        enemyList.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(item.Value.enemyList[j]));
                    }
                }

                // Two battles of one hierarchy with the same wave number make Add throw.
                battleEnemylist.Add(wave,enemyList);
            }
        }

        if(battleEnemylist.Count != 0)
        {
            return battleEnemylist;
        }

        //戦闘データが存在しない場合
        for (int i = 0; i < 3; i++) {
            // For hierarchy 12 this gives battle IDs 1201, 1202 and 1203, which the division above
            // maps back to 12.
            int battleId = (hierarchyID * 100) + (i + 1); //戦闘ID
            
            List<int> enemyIConIdList = new List<int>();
            for(int j = 0; j < 3; j++) {
                int monsterIndex = Random.Range(0, DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary().Count);
                // Stores each enemy's m_ID, which GetEnemyByID resolves below, unlike the icon
                // code, which stores spriteID.
                enemyIConIdList.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary()[monsterIndex].m_ID);
            }
            
            var battleList = new MissionTable.BattleDataList {
                normal_battle_ID = battleId, hierarchy_ID = hierarchyID, wave = i + 1, 
                battle_Type = 0, enemyList = enemyIConIdList, background_ID = 0
            };
            BattleDataDictionary.Add(battleId, battleList);

            
            List<EnemyTable.EnemyList> enemyList = new List<EnemyTable.EnemyList>();
            for(int j = 0; j < enemyIConIdList.Count; j++){
                enemyList.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(enemyIConIdList[j]));
            }
            battleEnemylist.Add(battleList.wave,enemyList);
        }

        return battleEnemylist;
    }
    #endregion

#region 育成タブ

    private void setIkuseiMissionData(string data)
    {
        var dataUnits = data.Split('\n');

        for (int i = 1; i < dataUnits.Length; i++)
        {
            var units = dataUnits[i].Split(',');
            // Checks that column 0 parses and column 1 exists, logs the split row on failure, and
            // rethrows so loading still stops with the original exception.
            try
            {
                int.Parse(units[0]);
                var _ = units[1];
            }
            catch (System.Exception)
            {
                Debug.Log(units);
                throw;
            }

            MissionTable.IkuseiMissionDataList ikuseiMissionDataList = new MissionTable.IkuseiMissionDataList
            {
                No = int.Parse(units[0]),
                MissionName = units[1]
            };
            // A duplicate number throws on Add.
            IkuseiMissionDataDictionary.Add(ikuseiMissionDataList.No ,ikuseiMissionDataList);
        }
    }
    /// <summary>
    /// Returns null and logs the number when it is not known, so callers must check for null.
    /// </summary>
    public MissionTable.IkuseiMissionDataList GetIkuseiMissionDataByNo(int No)
    {
        if (IkuseiMissionDataDictionary.ContainsKey(No))
        {
            return IkuseiMissionDataDictionary[No];
        }
        Debug.Log("知らない育成ミッション : " + No);
        return null;
    }
#endregion
}
