/*
 * Plain containers for a battle. BattleData gathers the scene sprite, the flags, the enemy lists
 * for each use and the ally lists; its collections start empty so callers can add to them without
 * null checks. BattleResultData holds the outcome flags.
 */
using static DRAUserData;
using System.Collections.Generic;
using UnityEngine;

public class BattleData 
{
    public Sprite BattleScene;

    public int hierarchyID = 0;
    public bool isNPCBattle = false;
    public bool isDoubleResult = false;
    public List<EnemyTable.EnemyList> EnemyDatas = new List<EnemyTable.EnemyList>();
    public List<EnemyTable.EnemyList> IkuseiEnemyDatas = new List<EnemyTable.EnemyList>();
    /// <summary>
    /// Enemy lists grouped under an integer key, one list for each key.
    /// </summary>
    public Dictionary<int, List<EnemyTable.EnemyList>> BattleWaveEnemyDatas = new Dictionary<int, List<EnemyTable.EnemyList>>();
    /// <summary>
    /// Maps each mission entry to a bool flag.
    /// </summary>
    public Dictionary<MissionTable.MissionList, bool> MissionDatas = new Dictionary<MissionTable.MissionList, bool>();
    public List<int> GotElements = new List<int>();
    public List<CharacterIkuseiData> IkuseiAllieDatas = new List<CharacterIkuseiData>();
    public List<CharacterIkuseiData> BattleAllieDatas = new List<CharacterIkuseiData>();



}

public class BattleResultData
{
    /// <summary>
    /// 战斗是否胜利
    /// </summary>
    public bool IsBattleWin=false;
    /// <summary>
    /// 战斗是否是大胜 （二倍奖励）
    /// </summary>
    public bool IsDoubleResult = false;
    
}
