/*
 * Data holders for treasure chest rewards and for map squares that hold chests. Fields are filled
 * by other code.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureChestData
{
    public class TreasureChestList 
    {
        public int m_Id;
        public string m_Name;
        public string m_Description;
        public string m_value;
        public DraIkuseiEnums.TreasureChestRewardType m_RewardType;
        public string m_SpriteId;
    }
    
    public class TreasureChestMasuData 
    {
        public int m_Id;
        public string m_Name;
        // for Map
        public MasuType m_MasuType;
        public bool m_isRandom;
        /// <summary>
        /// Unlike the other fields, this list has no initializer, so it stays null until it is
        /// assigned.
        /// </summary>
        public List<string> m_Treasures;
    }
}
