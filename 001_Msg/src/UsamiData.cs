/*
 * Holds one Usami entry: its progress toward a goal, its lock and new flags, and a reward of one
 * trophy plus coins. IncreaseNowProgress clamps progress at GoalProgress. Reaching the goal
 * unlocks the entry and marks it new, and later calls do nothing once it is unlocked. UsamiManager
 * advances all entries that share the group number ID/1000 together.
 */
using UnityEngine;

public class UsamiData
{
    public int ID { get; private set; }                 // プロパチはこのIDで出す樽
    public string UsamiText { get; private set; }       // ウサミ花の文章
    public bool IsUnLocked { get; set; }                // アンロック状態
    public TrophyType TrophyType { get; private set; }  // 賞品タイプ
    public CoinType CoinType { get; private set; }      // くまコイのタイプ
    public int CoinCount { get; private set; }          // くまコイ量
    public bool RewardBeenGetted { get; set; }          // 賞品会得たかどうか
    public int NowProgress { get; private set; }        // 今の進行度
    public int GoalProgress { get; private set; }       // ゴール
    public bool IsDaily { get; private set; }           // デイリーか恒常か
    public bool IsNew { get; set; }                     // Newサインを付けるか

    private bool ProgressCanBeSetUp;

    public UsamiData(int id, string usamiText, bool unLocked, TrophyType trophyType, CoinType coinType, int coinCnt, bool itemBeenGetted,
        int nowProgress, int goalProgress, bool isDaily, bool isNew)
    {
        ID = id;
        UsamiText = usamiText;
        IsUnLocked = unLocked;
        this.TrophyType = trophyType;
        this.CoinType = coinType;
        this.CoinCount = coinCnt;
        this.RewardBeenGetted = itemBeenGetted;
        this.NowProgress = nowProgress;
        this.GoalProgress = goalProgress;
        this.IsDaily = isDaily;
        this.IsNew = isNew;
        ProgressCanBeSetUp = true;
    }

    public void Unlock()
    {
        if (IsUnLocked)
            return;

        // Unlock pushes the missing progress to the whole group. For example, ID 3005 at 2 of 5
        // adds 3 to group 3, so every other entry in group 3 also gains 3.
        var index = ID / 1000;
        var increasingValue = GoalProgress - NowProgress;
        UsamiManager.Instance.AddUsamiProgress(index, increasingValue);
    }

    public RewardStruct GetReward()
    {
        RewardStruct rewardStruct = new RewardStruct();

        // Always one trophy of the entry's type plus CoinCount coins of its CoinType.
        rewardStruct.AddTrophyCnt(TrophyType, 1);
        rewardStruct.AddCoinCnt(CoinType, CoinCount);

        return rewardStruct;
    }

    public void SetUpNowProgress(int value)
    {
        // Clamps loaded progress at the goal: with a goal of 5, a value of 7 gives 5. It does not
        // unlock, so the caller sets IsUnLocked itself.
        if(value < GoalProgress)
        {
            NowProgress = value;
            return;
        }
        else
        {
            NowProgress = GoalProgress;
        }
    }

    public void IncreaseNowProgress(int increasingValue)
    {
        if (IsUnLocked)
            return;

        int nextValue = NowProgress + increasingValue;

        // Any overshoot is dropped: at 4 of 5, adding 3 gives 5, unlocked and new.
        if(nextValue >= GoalProgress)
        {
            NowProgress = GoalProgress;
            IsNew = true;
            IsUnLocked = true;
            return;
        }
        else
        {
            NowProgress = nextValue;
        }
    }

    public void CancelNew()
    {
        // Clearing the new flag also marks the reward as taken, so GetNewUsamiRewards pays each
        // entry only once.
        IsNew = false;
        RewardBeenGetted = true;
    }
}
