/*
 * Builds a shuffled pool of rarity slots and draws from it in order. CreateProbabilitySlotList
 * scales each rarity's probability to an integer slot count and scatters those counts over random
 * array positions. Each draw turns the next slot into a RewardType and picks a random present or
 * card of that rarity. Once every slot has been read, the pool is rebuilt from the saved list, so
 * each full pass yields every rarity exactly its slot count.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/*確率テーブルを作成する手順：
 * ①確率をintに変換する（例：0.001％の乗数は1000000）
 * ②Shuffleしたリストの要素を配列に入れる
 * ③抽選する時Arrayの要素（rarity)を取ってRewardに返す
 */

namespace DraVending
{
    public class DraGachaMachineSystem : MonoBehaviour
    {
        int[] ProbabilitySlotArray;
        /// <summary>
        /// -1 until the first build, then the sum of the scaled counts, which is also the pool
        /// length.
        /// </summary>
        public int TotalSlotAmount=-1;
        int SlotCount;
        List<float> currentProbabilityList;

        //Rarityスロットをリストを作成する
        public void CreateProbabilitySlotList(List<float> probabilityList)
        {
            currentProbabilityList = probabilityList;

            //最小仕様じゃない場合は桁上げして案分する
            var min = probabilityList.Min();
            // The power of ten is the number of decimals in the smallest probability: for {0.5,
            // 0.25, 0.25} the minimum has two decimals, multiple is 100, and the counts are 50, 25
            // and 25, 100 slots in all.
            var multiple = Mathf.Pow(10, GetMultiple(min));
            Debug.Log("multiple =" + multiple);
            var intProbability = probabilityList.Select(x => x * multiple).Select(x => (int)x).ToList();
            Debug.Log("intProbability" + string.Join(", ", intProbability));
            TotalSlotAmount = intProbability.Aggregate((total, next) => total + next);
            Debug.Log("TotalSlotAmount = " + TotalSlotAmount);

            //リストの生成
            ProbabilitySlotArray = new int[TotalSlotAmount].Select(x => -1).ToArray();

            Debug.Log("ProbabilitySlotList count = " + ProbabilitySlotArray.Length);

            //ランダム値の配列を作る
            List<int> remainSlotList = Enumerable.ToList <int>(new int[TotalSlotAmount]);
            for (int i = 0; i < TotalSlotAmount; i++)
            {
                remainSlotList[i] = (i);
            }
            //スロットを作る
            for (int i = 0; i < intProbability.Count; i++)
            {
                // The list position is the rarity: position 0 becomes REWARD_CARD_N and 4
                // REWARD_PRESENT, so the input must follow RewardType order.
                var rarity = i;
                var amount = intProbability[i];
                Debug.Log("rarity = " + (RewardType)rarity + "  ,amount = " + amount);
                for (int j = 0; j < amount; j++)
                {
                    bool done = false;
                    // remainSlotList holds only free indices, so the picked slot is still -1 and
                    // is filled and removed on the loop's first pass.
                    var index = Random.Range(0, remainSlotList.Count());
                    int slotValue = remainSlotList[index];
   
                    while (!done)
                    {
                        if (ProbabilitySlotArray[slotValue] == -1)
                        {
                            ProbabilitySlotArray[slotValue] = rarity;
                            remainSlotList.Remove(slotValue);
                            done = true;
                        }
                    }
                    
                }
            }
            Debug.Log("remainSlotList = " + remainSlotList.Count);
            Debug.Log("Pool = " + string.Join(",", ProbabilitySlotArray));
        }

        //自動機能かガチャを引く
        public List<Reward> DrawCard(int time)
        {
            var rewardData = new List<Reward>();
            for (int i = 0; i < time; i++)
            {
                rewardData.Add(GetRewardFromProbabilitySlotList());
            }
            return rewardData;
        }

        //ガチャの抽選
        Reward GetRewardFromProbabilitySlotList()
        {
            // An empty pool returns a default Reward: not a card, ID 0, rarity REWARD_CARD_N.
            if (ProbabilitySlotArray.ToList().Count <= 0)
            {
                Debug.Log("Pool is empty");
                return new Reward();
            }

            // After the last slot is read, the pool is reshuffled from the saved probabilities and
            // reading restarts at 0.
            if (SlotCount >= ProbabilitySlotArray.ToList().Count)
            {
                SlotCount = 0;
                CreateProbabilitySlotList(currentProbabilityList);
            }
            var rarity = ProbabilitySlotArray[SlotCount];
            SlotCount += 1;
            return GetRewardByRarity((RewardType)rarity);
        }

        //レアリティにより、一回の抽選返す結果が違う
        Reward GetRewardByRarity(RewardType rarity)
        {
            bool isCard = false;

            RewardType t_Type = RewardType.REWARD_CARD_N;
            int t_rewardID = 0;
            t_Type = rarity;

            switch (rarity)
            {
                case RewardType.REWARD_PRESENT:
                    //プレゼントを抽選
                    var GetPresentList = IkuseiCardDataManager.Instance.GetPresentList();
                    t_rewardID = GetPresentList[Random.Range(0, GetPresentList.Count)].m_ID;
                    break;

                default:
                    //該当するキャラをランダムで抽選
                    isCard = true;
                    // Any other rarity is cast to DraIkuseiEnums.CardRarity by numeric value, and
                    // entries named ダミー are dropped before one is picked at random.
                    var GetCharacter = CharacterDataManager.Instance.GetNPCListByCardRarity((DraIkuseiEnums.CardRarity)rarity).FindAll(x => x.Name != "ダミー").ToList();
                    var index = Random.Range(0, GetCharacter.Count);
                    t_rewardID =GetCharacter[index].m_Id;                    

                    break;
            }

            var newReward = new Reward()
            {
                isCard = isCard,
                RewardID = t_rewardID,
                Rarity = t_Type
            };
            return newReward;
        }

        //最小値は小数点以下が無し（0.1の場合は以下略）場合はtoStringすると0になるため条件分岐が必要
        int GetMultiple(float min)
        {
            if (min == 0)
            {
                return 1;
            }
            else if (min.ToString(System.Globalization.CultureInfo.InvariantCulture).IndexOf(".") < 0)
            {
                return 0;
            }
            else
            {
                return min.ToString(System.Globalization.CultureInfo.InvariantCulture).Substring(min.ToString(System.Globalization.CultureInfo.InvariantCulture).IndexOf(".")).Length - 1;
            }
        }
    }
}
