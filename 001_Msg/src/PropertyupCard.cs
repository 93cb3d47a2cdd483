/*
 * Coroutine that previews a stat boost. It picks the stat from the card name's last part and takes
 * the boost size from a rarity table. It then shows the status-change modal with the current full
 * stats plus the boost, and waits until that modal closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// ◯◯+◇
/// </summary>
public class PropertyupCard : Card
{
    public override IEnumerator CardAction()
    {
        var onWait = true;


        var data = new StatusChangeData();
        var currentNewProperty = new CharacterPropertyBase.CharacterBaseProperty();

        var UpRank = GameMainParameter.Instance.CardPropertyupByRank[(int)MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity()];

        // A name ending in _STR sets only m_str. A suffix outside the six cases leaves the delta
        // as constructed.
        switch (cardType.ToString().Split('_').Last())
        {
            case "STR":
                currentNewProperty.m_str = UpRank;
                break;
            case "VIT":
                currentNewProperty.m_vit = UpRank;
                break;
            case "INT":
                currentNewProperty.m_int = UpRank;
                break;
            case "END":
                currentNewProperty.m_end = UpRank;
                break;
            case "AGI":
                currentNewProperty.m_agi = UpRank;
                break;
            case "LCK":
                currentNewProperty.m_lck = UpRank;
                break;
        }
        data.Message = ZString.Format("{0}をつかって、力が湧きました。", DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId((int)cardType).m_ItemName);
        data.NewProperty.Set(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullProperty(true));
        data.NewProperty.Add(currentNewProperty);
        AudioSystem.PlaySe("V3_SE_158");

        Browser.ShowModal("CharacterStatusChangeModal", new ModalOption { Param = data })
            .Then(res => { onWait = false; MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.CheckWaitForUseCard(); });
        // onWait is cleared only in the modal's Then callback, which also runs the card log's wait
        // check, so the coroutine finishes only after the modal resolves.
        yield return new WaitUntil(() => onWait == false);
    }
}
