/*
 * Boss battle tile: builds battle data from the enemy role stored in the tile's conversion Value,
 * shows the battle modal and waits for its result. The result callback refreshes character status,
 * records counts on a win and stores the outcome. After the wait, a win finishes the matching
 * island mission, if there is one, and turns this tile into an Ability tile bound to the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleBossMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        //ダブル効果があるかどうかの判定
        var CardLog = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog;
        var isDoubleEffect = CardLog.IsDoubleEffect;

        AudioSystem.PlaySe("V3_SE_161");
        bool onWait = true;
        bool isWin = false;
        BattleData battleData = new BattleData();
        // The Value column of this type's conversion row must hold an integer enemy role id, or
        // int.Parse throws.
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
            // isWin is copied out of the callback so the code after the wait can branch on it.
            isWin = res.IsBattleWin;
            onWait = false;
            if (res.IsBattleWin)
            {
                // ガチャ用のカウント追加
                UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(20, 1);
                UsamiManager.Instance.ikuseiUsamiRecoder.AddGetTypeUsamiRecode(10, emenyRoleId);
            }
        });
        yield return new WaitUntil(() => !onWait);

        /// ミッション完了判定
        if (isWin == true)
        {
            int missionID = -1;
            // Only the five listed roles map to missions (odd ids 1 to 9); any other role keeps -1
            // and finishes no mission.
            switch ((DraIkuseiEnums.EnemyRole)emenyRoleId)
            {
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO:
                    missionID = 1;
                    break;
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO:
                    missionID = 3;
                    break;
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO:
                    missionID = 5;
                    break;
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO:
                    missionID = 7;
                    break;
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO:
                    missionID = 9;
                    break;
            }
            if (missionID != -1)
            {
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission(missionID);
            }
            // bindToPlayer true makes the replacement the player's current stop tile.
            MasuSelecter.Instance.ReplaceMasu(this, MasuType.Ability, true);
        }
        yield return null;
    }
}
