/*
 * Event tile. On the tile with uId 71 while the player holds a challenge card, it runs an NPC
 * battle against the challenge enemy role; afterwards a win opens the reward modal, and win or
 * lose the challenge NPC is removed and the card state cleared. Otherwise it opens the talent
 * event modal. Both paths record one count with the Usami recorder.
 */
using System.Collections;
using UnityEngine;

public class EventMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        if (uId == 71 && DRAGameMaster.Instance.Player.isGotChallengeCardState) // チャレンジカードを持っている状態かどうかの判定
        {
            //ダブル効果があるかどうかの判定
            var CardLog = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog;
            var isDoubleEffect = CardLog.IsDoubleEffect;

            bool onWait = true;
            BattleData battleData = new BattleData();
            battleData.BattleScene = null;
            battleData.isNPCBattle = true;
            battleData.IkuseiEnemyDatas = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiEnemyByRoleId(DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_SPORT);
            battleData.IkuseiAllieDatas = new System.Collections.Generic.List<DRAUserData.CharacterIkuseiData>() { MonoSingleton<DRAUserData>.Instance.IkuseiData };
            battleData.isDoubleResult = isDoubleEffect;
            Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption()
            {
                Param = battleData
            }).Then(res =>
            {
                AudioSystem.PlaySe("V3_SE_161");
                TalentPlanGame.Instance.UpdateCharacterStatus();
                if (res.IsBattleWin)
                {
                    // The reward modal is not awaited; onWait is released right after it opens.
                    Browser.ShowModal<BattleResultData>("NPCBattleRewardSelectModal");
                }
                DRAGameMaster.Instance.mapLoader.KillChallengeCardNPC();
                DRAGameMaster.Instance.Player.isGotChallengeCardState = false;
                onWait = false;
            });
            yield return new WaitUntil(() => !onWait);
        }
        else // 通常起動
        {
            // Not awaited, so the coroutine goes on at once.
            Browser.ShowModal("TalentEvent");
        }
        // ガチャ用のカウント追加
        UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(26, 1);
        yield return null;
    }
}
