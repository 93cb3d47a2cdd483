/*
 * Keeps the Usami entries and per-group progress, loaded from DraUsamiFileManager when Instance is
 * first used. Progress is stored by group number ID/1000 in UsamiProgressDictionary.
 * AddUsamiProgress raises every entry in a group and that group's total together. During training,
 * IkuseiUsamiRecoder collects counters, done flags and collected item ids. ReadIkuseiUsamiRecord
 * later turns them into group progress and asks the file manager to save. GetNewUsamiRewards pays
 * out newly completed entries and clears their new flag.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UsamiManager
{
    // データ格納
    public Dictionary<int, int> UsamiProgressDictionary { get; private set; }
    /// <summary>
    /// Built once in the constructor; the same UsamiData objects are changed in place afterwards.
    /// </summary>
    public List<UsamiData> UsamiList { get; private set; }
    public IkuseiUsamiRecoder ikuseiUsamiRecoder;       // 育成ウサミの進行度を記録するコンテナ クラスの中にある
    const string UsamiFileName = "UsamiRecordFile.uf";  // 捨てました
    const string UsamiProgressFileName = "UsamiProgress.uf";

    private static UsamiManager _instance;

    public static UsamiManager Instance  // シングルトン
    {
        get
        {
            if(_instance == null)
            {
                // Created on first access, which runs the constructor and its file reads.
                _instance = new UsamiManager();
            }
            return _instance;
        }
    }

    private UsamiManager()
    {
        // Loaded before the list is built, because CreateAccurateUsamiList reads it to restore
        // progress.
        UsamiProgressDictionary = DraUsamiFileManager.Instance.GetUsamiProgressRecord();
        UsamiList = CreateAccurateUsamiList();  // 実際のUsamiDataのリストになるのはこれ そのリストをSv_rootに渡す
        ResetIkuseiUsamiRecorder();
    }

    List<UsamiData> CreateAccurateUsamiList()
    {
        List<int> gottedIDList = DraUsamiFileManager.Instance.GetGottedIDList();
        List<UsamiData> usamiList = DraUsamiFileManager.Instance.GetOriUsamiCSVFileData();

        foreach (var item in usamiList)
        {
            // Group number: IDs 3001 and 3002 both map to group 3.
            var index = item.ID / 1000;
            if (UsamiProgressDictionary.ContainsKey(index))
            {
                item.SetUpNowProgress(UsamiProgressDictionary[index]);       // すでに育成の記録のあったものはそれを反映させる
            }

            if (gottedIDList.Contains(item.ID))
            {
                // A reward already taken means unlocked without the new flag. Otherwise a finished
                // entry is unlocked and marked new, so GetNewUsamiRewards pays it.
                item.RewardBeenGetted = true;
                item.IsUnLocked = true;
            }
            else if (item.NowProgress == item.GoalProgress)
            {
                item.IsNew = true;
                item.IsUnLocked = true;
            }
        }

        return usamiList;
    }

    public void AddUsamiProgress(int index, int increasingValue)
    {
        // Reduce a int to look for progression of Usami of this timing
        foreach (var usami in UsamiList)
        {
            // Every entry in the group gets the same increase; each one clamps at its own goal.
            if (usami.ID / 1000 == index)
            {
                usami.IncreaseNowProgress(increasingValue);
            }
        }

        // The dictionary keeps the unclamped group total: a saved 2 plus 3 gives 5, even where
        // entries stop at a goal of 4.
        if (!UsamiProgressDictionary.ContainsKey(index))
        {
            UsamiProgressDictionary.Add(index, increasingValue);
        }
        else
        {
            UsamiProgressDictionary[index] += increasingValue;
        }
        Debug.Log($"Usami Data : {index} increasing {increasingValue}");
    }

    public List<RewardStruct> GetNewUsamiRewards()
    {
        List<RewardStruct> rewardStructs = new List<RewardStruct>();

        foreach (var usami in UsamiList)
        {
            // One reward per new entry. CancelNew then marks it taken, so a second call returns an
            // empty list until more entries complete.
            if (usami.IsNew)
            {
                rewardStructs.Add(usami.GetReward());
                usami.CancelNew();
            }
        }
        return rewardStructs;
    }

    public void ResetIkuseiUsamiRecorder()
    {
        // Replaces the recorder, dropping everything recorded since the last reset. The
        // constructor also calls this.
        ikuseiUsamiRecoder = new IkuseiUsamiRecoder();
    }

    public void ReadIkuseiUsamiRecord()
    {
        // 進行度ベースのウサミ花を確かめる
        foreach (var record in ikuseiUsamiRecoder.progressTypeUsami)
        {
            // A group with no saved progress receives the full recorded value, even 0, which still
            // creates its key.
            if (!UsamiProgressDictionary.ContainsKey(record.Key))
            {
                AddUsamiProgress(record.Key, record.Value);
            }
            // 育成の記録がセーブされている数値より大きいかどうか確かめる
            else if (UsamiProgressDictionary[record.Key] < record.Value)
            {
                // Acts as a high-water mark, not a sum: saved 3 and recorded 5 add 2, while
                // recorded 2 adds nothing.
                var increasingValue = record.Value - UsamiProgressDictionary[record.Key];
                AddUsamiProgress(record.Key, increasingValue);
            }
        }

        // 今回の育成の間に起こされている項目を確かめる
        foreach (var record in ikuseiUsamiRecoder.noneDoTypeUsami)
        {
            // Flags start true and AddUsamiRecode sets them false. So progress is given only when
            // the recorded action did not happen, and only if the group has no saved progress yet.
            if (record.Value && !UsamiProgressDictionary.ContainsKey(record.Key))
            {
                AddUsamiProgress(record.Key, 1);
            }
        }

        // 育成の過程のアイテムや設備が確かめる
        for (int i = 0; i < ikuseiUsamiRecoder.getItemTypeUsami.Count; i++)
        {
            KeyValuePair<int, List<int>> kvp = ikuseiUsamiRecoder.getItemTypeUsami.ElementAt(i);
            var idGroup = kvp.Key;
            List<int> chainFlowerClearCheckList = new List<int>();
            switch (idGroup)
            {
                // Needs every id from 0 to 42, which is 43 ids.
                case 8: // 育成用クラス用注射プロパチを開けた
                    // アイテムの種類はあまりない、ハードコードでリストを作った
                    for (int j = 0; j <= 42; j++)
                    {
                        chainFlowerClearCheckList.Add(j);
                    }
                    break;
                case 9: // 人工宇佐美を作った
                    // 人工宇佐美はもらえないアイテムだから別の条件を作る
                    List<IkuseiEquipmentList.EquipmenetList> jinkis = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists().Where((c) => c.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI).ToList();
                    for (int j = 0; j < jinkis.Count; j++)
                    {
                        chainFlowerClearCheckList.Add(jinkis[j].m_ID);
                    }
                    break;
                case 10: // 損壊率90以上で学級裁判をクリアした
                    // 無限図書室でノーダメを達成したかどうかは判定できない今のところ、達成していた場合それた同じバトルの連戦で厳選できる
                    chainFlowerClearCheckList.Add(3);
                    chainFlowerClearCheckList.Add(7);
                    chainFlowerClearCheckList.Add(11);
                    chainFlowerClearCheckList.Add(15);
                    chainFlowerClearCheckList.Add(19);
                    // Any group without a case here keeps an empty list, and the Count > 0 check
                    // stops it from ever qualifying.
                    break;
                case 16: // 設備を解放した
                    // フィルターして、人工宇佐美じゃなしのはその設備IDを足す
                    List<IkuseiEquipmentList.EquipmenetList> equipments = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()
                        .Where((c) => c.EquipmentType != DraIkuseiEnums.EquipmentType.Equipment_TYPE_NONE && c.EquipmentType != DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI).ToList();
                    for (int j = 0; j < equipments.Count; j++)
                    {
                        chainFlowerClearCheckList.Add(equipments[j].m_ID);
                    }
                    break;
            }
            // 条件を満足したかどうか
            if (chainFlowerClearCheckList.Count > 0 && kvp.Value.Intersect(chainFlowerClearCheckList).Count() == chainFlowerClearCheckList.Count)
            {
                // Reached only when every required id was recorded; for example, group 10 needs 3,
                // 7, 11, 15 and 19 all present. Each qualifying group gains 1.
                AddUsamiProgress(kvp.Key, 1);
            }
        }

        // Saves once, after all three record kinds have been applied.
        DraUsamiFileManager.Instance.UpdateUsamiProgressFile();
    }

    /// <summary>
    /// A per-run record split by condition kind, with keys fixed in the constructor. AddUsamiRecode
    /// logs unknown ids, and AddGetTypeUsamiRecode ignores them silently.
    /// </summary>
    public class IkuseiUsamiRecoder
    {
        public Dictionary<int, int> progressTypeUsami { get; private set; }         // 条件が進行度ベースのもの
        public Dictionary<int, bool> noneDoTypeUsami { get; private set; }          // 条件が状態ベースのもの　
        public Dictionary<int, List<int>> getItemTypeUsami { get; private set; }    // 条件がアイテム収集ベースのもの

        public IkuseiUsamiRecoder()
        {
            // Counters start at 0, done flags at true, and item lists empty.
            progressTypeUsami = new Dictionary<int, int>();
            progressTypeUsami.Add((int)UsamiConditionId.UsamiCondition_GetMOKUZOUNendCoin, 0);
            progressTypeUsami.Add((int)UsamiConditionId.UsamiCondition_DEADforCheckMoney, 0);
            progressTypeUsami.Add((int)UsamiConditionId.UsamiCondition_EscapeWithGetItem, 0);
            progressTypeUsami.Add((int)UsamiConditionId.UsamiCondition_ShootSutobakuBeforeEpisodeBegan, 0);
            progressTypeUsami.Add((int)UsamiConditionId.UsamiCondition_CompletedEpisode, 0);
            progressTypeUsami.Add((int)UsamiConditionId.UsamiCondition_ClearBadEnd, 0);
            progressTypeUsami.Add((int)UsamiConditionId.UsamiCondition_ClearEntrance, 0);

            noneDoTypeUsami = new Dictionary<int, bool>();
            noneDoTypeUsami.Add((int)UsamiConditionId.UsamiCondition_ChangedSkillCardWithStart, true);
            noneDoTypeUsami.Add((int)UsamiConditionId.UsamiCondition_UnlockedProceedingsOpenWheel, true);
            noneDoTypeUsami.Add((int)UsamiConditionId.UsamiCondition_EnablePastStoryPlayback, true);
            noneDoTypeUsami.Add((int)UsamiConditionId.UsamiCondition_ReadSkillNovel, true);

            getItemTypeUsami = new Dictionary<int, List<int>>();
            getItemTypeUsami.Add((int)UsamiConditionId.UsamiCondition_Inject, new List<int>());
            getItemTypeUsami.Add((int)UsamiConditionId.UsamiCondition_SubjectTestDogCommleted, new List<int>());
            getItemTypeUsami.Add((int)UsamiConditionId.UsamiCondition_ClearTrial, new List<int>());
            getItemTypeUsami.Add((int)UsamiConditionId.UsamiCondition_GetNewSystem, new List<int>());
        }

        // ウサミフラワーの進行条件に足りる, increasingValueを1以上に設定したらUsamiManagerの処理上問題になる
        public void AddUsamiRecode(int idGroup, int increasingValue = 1)
        {
            if(progressTypeUsami.ContainsKey(idGroup))
            {
                // Adds to the counter: two calls with the default of 1 take 0 to 2.
                var newValue = progressTypeUsami[idGroup] + increasingValue;
                progressTypeUsami[idGroup] = newValue;          
            }
            else if(noneDoTypeUsami.ContainsKey(idGroup))
            {
                // Any call for a flag group marks it done, whatever increasingValue is.
                noneDoTypeUsami[idGroup] = false;               
            }
            else
            {
                Debug.Log( "知らないウサミフラワー : " + idGroup.ToString() );
            }
        }

        public void AddGetTypeUsamiRecode(int idGroup, int type)        // idグループ, ウサミ花のタイプ
        {
            if (getItemTypeUsami.ContainsKey(idGroup))
            {
                // Each id is kept once, so the Intersect check in ReadIkuseiUsamiRecord counts
                // every id a single time.
                if (!getItemTypeUsami[idGroup].Contains(type))
                {
                    getItemTypeUsami[idGroup].Add(type);
                }

                // Recording an item for Inject or GetNewSystem also marks a flag condition as
                // done, which stops that flag from granting progress in ReadIkuseiUsamiRecord.
                switch (idGroup)
                {
                    case (int)UsamiConditionId.UsamiCondition_Inject:
                        AddUsamiRecode((int)UsamiConditionId.UsamiCondition_UnlockedProceedingsOpenWheel);
                        break;
                    case (int)UsamiConditionId.UsamiCondition_GetNewSystem:
                        AddUsamiRecode((int)UsamiConditionId.UsamiCondition_ChangedSkillCardWithStart);
                        break;
                }
            }
        }
    }        
}
