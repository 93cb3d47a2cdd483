/*
 * Battle tile whose enemy group is drawn at random from every non-empty combination of the enemies
 * listed for the tile's role; the coroutine waits for the battle result, which refreshes character
 * status and records a count on a win.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleZakoMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        //ダブル効果があるかどうかの判定
        var CardLog = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog;
        var isDoubleEffect = CardLog.IsDoubleEffect;

        AudioSystem.PlaySe("V3_SE_161");
        bool onWait = true;
        BattleData battleData = new BattleData();
        int emenyRoleId = int.Parse(MasuSelecter.Instance.CheckMasuType(this.GetMasuType()).Value);
        battleData.BattleScene = null;
        List<EnemyTable.EnemyList> tmpList = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiEnemyByRoleId((DraIkuseiEnums.EnemyRole)emenyRoleId);
        List<EnemyTable.EnemyList[]> enemyLists = new List<EnemyTable.EnemyList[]>();
        // Builds the power set: each enemy is added alone and appended to every combination seen
        // so far, so n enemies give 2^n - 1 groups. E.g. [A, B] yields [A], [B], [A, B].
        foreach (var item1 in tmpList)
        {
            // Snapshot of the list before this enemy, so combinations added in this pass are not
            // extended again.
            List<EnemyTable.EnemyList[]> currentLists = enemyLists.GetRange(0, enemyLists.Count);
            EnemyTable.EnemyList[] initItem = new EnemyTable.EnemyList[] { item1 };
            enemyLists.Add(initItem);
            foreach (EnemyTable.EnemyList[] outerList in currentLists)
            {
                enemyLists.Add(outerList.Concat(initItem).ToArray());
            }
        }
        // Random.Range with int bounds excludes the upper bound, so each group is equally likely.
        battleData.IkuseiEnemyDatas = enemyLists[Random.Range(0, enemyLists.Count)].ToList();
        battleData.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>() { MonoSingleton<DRAUserData>.Instance.IkuseiData };
        battleData.isDoubleResult = isDoubleEffect;
        Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption()
        {
            Param = battleData
        }).Then(res =>
        {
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
