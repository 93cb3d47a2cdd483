/*
 * Battle tile: reads an enemy role id from its conversion Value, loads that role's enemies, and
 * shows the battle modal with the player's character as the only ally and the double-result flag
 * from the card log. The coroutine waits until the result callback has refreshed character status;
 * a win also records one count with the Usami recorder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleKyoutekiMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        //ダブル効果があるかどうかの判定
        var CardLog = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog;
        var isDoubleEffect = CardLog.IsDoubleEffect;

        AudioSystem.PlaySe("V3_SE_161");
        bool onWait = true;
        BattleData battleData = new BattleData();
        // int.Parse throws if the Value column is not an integer.
        int emenyRoleId = int.Parse(MasuSelecter.Instance.CheckMasuType(this.GetMasuType()).Value);
        battleData.BattleScene = null;
        battleData.IkuseiEnemyDatas = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiEnemyByRoleId((DraIkuseiEnums.EnemyRole)emenyRoleId);
        battleData.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>() { MonoSingleton<DRAUserData>.Instance.IkuseiData };
        battleData.isDoubleResult = isDoubleEffect;
        Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption()
        {
            Param = battleData
        }).Then(res =>
        {
            AudioSystem.PlaySe("V3_SE_159");
            TalentPlanGame.Instance.UpdateCharacterStatus();
            onWait = false;
            if (res.IsBattleWin)
            {
                // ガチャ用のカウント追加
                UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(20, 1);
            }
        });
        yield return new WaitUntil(() => !onWait);
    }
}
