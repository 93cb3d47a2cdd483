/*
 * Raises the character's level by a random amount set for its card rarity, shows the resulting
 * stats, and replaces the stored properties with the growth-table stats of the new level. It then
 * waits until the status modal closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        bool isDouble = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;

        //成長マスの挙動を作成
        bool needWait = true;
        StatusChangeData data = new StatusChangeData();
        IkuseiMasuList.MasuList masuList = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(GetMasuType(), MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        // Integer Random.Range excludes the maximum: with MinValue 2 and MaxValue 5 the gain is 2
        // to 4, or 4 to 8 when doubled.
        int randomNum = Random.Range(masuList.MinValue, masuList.MaxValue);
        randomNum = isDouble ? randomNum * 2 : randomNum;
        data.Message = $"成長マスに止まった。レベルが{randomNum}上がった";
        // The sum is capped at the maximum level, so the growth table must hold an entry at that
        // index.
        int newLevel = Mathf.Min(MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() + randomNum, GameMainParameter.Instance.CharacterMaxLevel);
        CharacterPropertyBase.CharacterBaseProperty newProperty = new CharacterPropertyBase.CharacterBaseProperty();
        newProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType)[newLevel]);
        Debug.Log(newProperty.ToJSON());
        data.NewProperty.Set(newProperty);
        data.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithOutBaseProperty(true));
        AudioSystem.PlaySe("V3_SE_158");
        Browser.ShowModal("CharacterStatusChangeModal", new ModalOption { Param = data }).Then(
            res =>
            {
                needWait = false;
            }
        );

        // This runs right after the modal opens, not after it closes. The new pack holds only the
        // base stats.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.Set(newProperty);

        UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(EventMapData.Type.LEVEL_UP, 1);

        yield return new WaitUntil(() => !needWait);
    }
}
