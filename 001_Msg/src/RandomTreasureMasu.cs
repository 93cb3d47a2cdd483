/*
 * Opens the random treasure chest modal with the treasure IDs for this square's type and the
 * double-effect flag in its query string. It then waits until the modal's Done callback fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomTreasureMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        bool isDouble = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;

        //ランダム宝箱の挙動を作成
        bool needWait = true;
        List<string> treasureIDList = DataConvertBase<TreasureChestDataManager>.Instance.GetTeasuresListByMasuType(GetMasuType());

        Browser.ShowModal($"RandomTreasureChestModal?isMultiple={isDouble}", new ModalOption { Param = treasureIDList }).Done(
            res =>
            {
                needWait = false;
            }
        );

        yield return new WaitUntil(() => !needWait);
    }
}
