/*
 * Modal for the mono machine. Activation switches the background music, has the Gacha component
 * build its monoMachine pool and wires the one and ten draw buttons. A draw asks Gacha for the
 * rewards and, unless in debug mode, shows them one at a time: it opens a
 * DraGachaShowDrawnCardModal for each and waits until that modal's promise resolves before the
 * next. The debug routine draws repeatedly and logs how many of each rarity came out.
 */
using RSG;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class DraGachaMonoMachineModal : Modal
    {
        [SerializeField] Gacha gacha;
        [SerializeField] Button oneTurnBtn;
        [SerializeField] Button tenTurnBtn;
        [SerializeField] Button probabilityBtn;

        [Header("Debug")]
        public RewardType StopLoopDrawType = RewardType.REWARD_CARD_N;
        [SerializeField] float loopIntervalTime = 0.1f;

        /// <summary>
        /// Set by each card modal's Done callback and cleared after the wait, so every reward waits
        /// for its own modal to close.
        /// </summary>
        bool isShowNext;

        //初期化
        public override void OnActivateWidget(ModalOption Option)
        {
            AudioSystem.SwitchBgm("V3_BGM_066", true);
            gacha.CreateSlotList(GachaType.monoMachine);

            oneTurnBtn.onClick.AddListener(() => OnTurnBtnSelect(1));
            tenTurnBtn.onClick.AddListener(() => OnTurnBtnSelect(10));
            probabilityBtn.onClick.AddListener(() => OnProbabilityBtnSelect());
        }

        //Iguiボタン
        public void OnTurnBtnSelect(int times, bool isdebug = false)
        {
            // With isdebug set, the rewards are still drawn, advancing the pool, but nothing is
            // shown.
            List<Reward> rewardDataList = gacha.GetDrawRewardData(times);

            if (!isdebug)
            {
                StartCoroutine(ShowDraGachaShowDrawnCardModal(rewardDataList));
            }
        }

        //カード表示モーダルの表示
        IEnumerator ShowDraGachaShowDrawnCardModal(List<Reward> RewardDataList)
        {
            foreach (Reward rewardData in RewardDataList)
            {
                Debug.Log("IsCard = " + rewardData.isCard + "   ,Rarity = " + rewardData.Rarity + "   ,ID = " + rewardData.RewardID);
                Browser.ShowModal<bool>("DraGachaShowDrawnCardModal", new ModalOption { Param = rewardData })
                    .Done((bool res) => {
                        isShowNext = true;
                    });
                yield return new WaitUntil(() => isShowNext);
                isShowNext = false;
            }
        }

        //確率ボタンの表示
        public void OnProbabilityBtnSelect()
        {
            // Only logs fixed rates; nothing is read from the pool.
            Debug.Log("Show Probability ： N：80％、R:15％、S：0.01％、U：0.01％、P：4.99％");
        }

        #region Debug専用
        public void DebugAutoLoop()
        {
            StartCoroutine(DebugAutoDrawCard());
        }

        public IEnumerator DebugAutoDrawCard()
        {
            var count = 0;
            var n = 0;
            var r = 0;
            var s = 0;
            var u = 0;
            var p = 0;
            // Each pass draws twenty: ten through OnTurnBtnSelect in debug mode, which are not
            // tallied, and ten tallied here; count advances by ten, and the loop stops once it
            // reaches TotalSlotAmount.
            while (count < gacha.GachaMachine.TotalSlotAmount)
            {
                count += 10;
                OnTurnBtnSelect(10, true);
                var rewardDataList = gacha.GetDrawRewardData(10);

                foreach (Reward rewardData in rewardDataList)
                {
                    switch (rewardData.Rarity)
                    {
                        case RewardType.REWARD_CARD_N:
                            n += 1;
                            break;

                        case RewardType.REWARD_CARD_R:
                            r += 1;
                            break;

                        case RewardType.REWARD_CARD_S:
                            s += 1;
                            break;

                        case RewardType.REWARD_CARD_U:
                            u += 1;
                            break;

                        case RewardType.REWARD_PRESENT:
                            p += 1;
                            break;

                        default:
                            break;

                    }
                }
                // Passes are spaced loopIntervalTime seconds apart in scaled time.
                yield return new WaitForSeconds(loopIntervalTime);
            }
            Debug.LogWarning("n = " + n + ", r = " + r + ", s = " + s + ", u = " + u + ", p = " + p + ", count =" + count);
        }
        #endregion
    }
}
