/*
 * Plain data holders for missions, level tabs, level groups, battle names and battle waves, plus a
 * training mission entry. Instances are filled by other code.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionTable 
{
    public class MissionList
    {
        public int mission_ID;
        public int mission_Type;
        public string mission_Description;
        public int mission_Pow; 
    }
    
    public class LevelTabList
    {
        public int tab_Id;
        public string tab_Name;
    }
    
    /// <summary>
    /// start_Level and tab_Id come with the group, and tab_Id matches LevelTabList.tab_Id.
    /// </summary>
    public class LevelGroupNameList
    {
        public int hierarchy_Group_Id;
        public int tab_Id;
        public string hierarchy_Group_Name;
        public string tower_Name;
        public int start_Level;
    }
    
    /// <summary>
    /// hierarchy_Group_Id refers to a LevelGroupNameList. Both lists start empty instead of null,
    /// so callers can add to them right away.
    /// </summary>
    public class BattleNameList
    {
        public int hierarchy_ID;
        public int hierarchy_Group_Id;
        public string battle_Name;
        public List<MissionList> missionList = new List<MissionList>();
        public List<int> monsterIcon = new List<int>();
    }
    
    /// <summary>
    /// enemyList starts empty, so a wave with no enemies is an empty list rather than null.
    /// </summary>
    public class BattleDataList
    {
        public int normal_battle_ID;
        public int hierarchy_ID;
        public int wave;
        public int battle_Type;
        public int background_ID;
        public List<int> enemyList = new List<int>();
    }
    
    public class IkuseiMissionDataList
    {
        public int No;
        public string MissionName;
    }
}
