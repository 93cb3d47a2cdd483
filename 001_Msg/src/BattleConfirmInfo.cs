/*
 * Fills the battle confirmation panel from LevelMissionData. Each mission row gets its text, its
 * reward count written as "x" plus the number, and a star sprite that depends on whether the
 * mission is cleared. Then one item entry is created from the pool for each item message, and its
 * first text child is set to that message.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleConfirmInfo : MonoBehaviour
{
    public PoolBehaviour ItemInfo;

    [Serializable]
    public class MissionConfirmInfo
    {
        public TextMeshProUGUI missionText;
        public TextMeshProUGUI rewardCnt;
        public Image star;
        public Image icon;
    }
    
    public Sprite blackStar;
    public Sprite Star;

    public MissionConfirmInfo[] missionInfo;

    public void SetMissionInfo(LevelMissionData data)
    {
        // The loop runs over the UI rows, so data.missionMessages must have at least as many
        // entries as missionInfo; extra messages are not shown.
        for (int i = 0; i < missionInfo.Length; i++)
        {
            var missionData = data.missionMessages[i];
            missionInfo[i].missionText.text = missionData.missionText;
            missionInfo[i].rewardCnt.text = "x" + missionData.rewardCount.ToString();

            if (missionData.clear)
            {
                missionInfo[i].star.sprite = Star;
            }
            else
            {
                missionInfo[i].star.sprite = blackStar;
            }
        }

        for (int i = 0; i < data.itemMessages.Count; i++)
        {
            var itemMessage = data.itemMessages[i];
            // Each call creates new entries; the text goes to the first TextMeshProUGUI found in
            // the created object's children.
            var obj = ItemInfo.Create().GetComponentInChildren<TextMeshProUGUI>();
            obj.text = itemMessage;
        }
    }


}
