/*
 * Rebuilds the ranking list by clearing the pooled entries and creating one for each team in list
 * order. Each entry gets the member textures, a rank that starts at 1 with the 位 suffix, the high
 * score and the battle value.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TougiConfirmInfo : MonoBehaviour
{
    public PoolBehaviour infoObj;

    public void SetTeamRecordData(List<TeamRecordMessage> data)
    {
        infoObj.DestroyAll();
        int order = 1;
        foreach (TeamRecordMessage team in data)
        {
            TougiTeamInfo obj = infoObj.Create().GetComponent<TougiTeamInfo>();
            for (int i = 0; i < team.teamMemberTexture.Count; i++)
            {
                // membersImg must have at least as many slots as the team has textures.
                obj.membersImg[i].texture = team.teamMemberTexture[i];
            }
            obj.order.text = order.ToString() + "位";
            obj.highScore.text = team.hightScore.ToString();
            obj.battleValue.text = "戦闘力：" + team.battleValue.ToString();
            order++;
        }
    }
}
