/*
 * Board tile that opens the ability event modal with a fragment power read from tile data for the
 * character's card rarity, and keeps its coroutine waiting until the modal resolves.
 */
using System.Collections;
using UnityEngine;

public class AbilityDoubleMasu : Masu
{
    public void Awake()
    {
        SetInit(MasuType.AbilityDouble);
    }

    public override IEnumerator BlockAction()
    {
        var CardLog = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog;
        var isDoubleEffect = CardLog.IsDoubleEffect;
        var MasuListData = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(this.GetMasuType(), MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        bool doWait = true;
        // E.g. a multiplier of 3 becomes 6 while the card log's double effect is active.
        int fragmentMagnification = (isDoubleEffect) ? MasuListData.FragmentMagnification * 2 : MasuListData.FragmentMagnification;
        Browser.ShowModal<int>($"AbilityMasuEventModal?FragmentPower={fragmentMagnification}").Then(res =>
        {
            doWait = false;
        });
        yield return new WaitUntil(() => !doWait);
    }
}
