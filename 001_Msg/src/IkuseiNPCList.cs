/*
 * Holds an NPC's per-rarity data and a log of NPC gifts that is saved to and loaded from JSON
 * through SaveNpcLogPack. Only the list of NPC ids goes into the save, not CurrentGotGift.
 */
using UnityEngine;
using System.Collections.Generic;

public class IkuseiNPCList
{
    public class NPCList
    {
        public int m_Id;
        public string Name;
        public int GiveCard;
        public CharacterPropertyBase.CharacterBaseProperty GrowProperty;
        
        public NPCList(int sprite_Id, string name,int giveCard,CharacterPropertyBase.CharacterBaseProperty newGrowProperty){
            
            // The constructor's first argument is stored as the NPC's id.
            m_Id = sprite_Id;
            Name = name;
            GiveCard = giveCard;
            GrowProperty = newGrowProperty;
        }
    }
    
    public class NpcLog
    {
        public NPCList CurrentGotGift;
        public List<int> totalGotNpcGift = new List<int>();
        
        /// <summary>
        /// Sets the current gift and appends the NPC's id. Repeated calls for the same NPC add the
        /// id again.
        /// </summary>
        public void SetNpc(NPCList npc)
        {
            CurrentGotGift = npc;
            totalGotNpcGift.Add(npc.m_Id);
        }

        public string CreateSaveData()
        {
            var save = new SaveNpcLogPack();
            return save.SetToJson(this);
        }
        
        /// <summary>
        /// Appends the saved ids to the current list without clearing it, so loading twice
        /// duplicates entries.
        /// </summary>
        public void LoadData(string data)
        {
            var dataText = JsonUtility.FromJson<SaveNpcLogPack>(data);
            for (int i = 0; i < dataText.totalGotNpcGiftLog.Length; i++)
            {
                totalGotNpcGift.Add(dataText.totalGotNpcGiftLog[i]);
            }
        }
    }
    
    public class SaveNpcLogPack
    {
        public int[] totalGotNpcGiftLog;

        public string SetToJson(NpcLog npcLog)
        {
            // Copies the ids into an array field so JsonUtility.ToJson can write them.
            totalGotNpcGiftLog = npcLog.totalGotNpcGift.ToArray();
            return JsonUtility.ToJson(this);
        }
    }
}
