/*
 * Ability tile that shows the ability event modal with a fragment power taken from tile data for
 * the character's card rarity, records one count with the Usami recorder, and waits for the modal
 * to resolve.
 */
using System.Collections;
using UnityEngine;

public class AbilityMasu : Masu
{
    public void Awake()
    {
        SetInit(MasuType.Ability);
    }

    public override IEnumerator BlockAction()
    {
        var CardLog = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog;
        var isDoubleEffect = CardLog.IsDoubleEffect;
        var MasuListData = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(this.GetMasuType(), MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        bool doWait = true;
        int fragmentMagnification = (isDoubleEffect) ? MasuListData.FragmentMagnification * 2 : MasuListData.FragmentMagnification;
        // The Then callback only clears doWait; the WaitUntil below polls that flag each frame
        // until it is false.
        Browser.ShowModal<int>($"AbilityMasuEventModal?FragmentPower={fragmentMagnification}").Then(res =>
        {
            doWait = false;
        });
        // ガチャ用のカウント追加
        UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(25, 1);
        yield return new WaitUntil(() => !doWait);
    }
}
