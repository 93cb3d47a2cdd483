/*
 * Parses a downloaded treasure sheet with two tables: a list of chest entries, and per-tile reward
 * lists. The chest entries are indexed by id and by name; the reward lists go by id, with a second
 * index for random tiles. The flow is the same as the other DataConvertBase managers: LoadData
 * downloads, AfterDownload passes the text to DataProcess, and downloadIndex picks the parser for
 * each segment. The lookups only read the dictionaries and work after parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DraIkuseiEnums;

public class TreasureChestDataManager : DataConvertBase<TreasureChestDataManager>
{
    public Dictionary<int, TreasureChestData.TreasureChestList> TreasureChestListDictionary = new Dictionary<int,TreasureChestData.TreasureChestList>();
    /// <summary>
    /// Same records as TreasureChestListDictionary, keyed by the name in column 1.
    /// </summary>
    public Dictionary<string, TreasureChestData.TreasureChestList> TreasureChestListDictionaryCache = new Dictionary<string, TreasureChestData.TreasureChestList>();
    public Dictionary<int, TreasureChestData.TreasureChestMasuData> TreasureChestMasuDataDictionary = new Dictionary<int, TreasureChestData.TreasureChestMasuData>();
    /// <summary>
    /// Only rows whose column 3 parses as true, keyed by id.
    /// </summary>
    public Dictionary<int, TreasureChestData.TreasureChestMasuData> RandomTreasureChestMasuDataDictionary = new Dictionary<int, TreasureChestData.TreasureChestMasuData>();

    public bool useLog;
    protected const string dataLink = "YOUR_TREASURE_SHEET_ID";
    public int downloadIndex = 0;

    public List<string> GetTeasuresListByMasuType(MasuType masuType)
    {
        // Takes the number after the last underscore in the enum name and subtracts 1. For
        // example, a member whose name ends in _3 looks up key 2, which must exist in the random
        // dictionary.
        int MasuDataID = int.Parse(masuType.ToString().Split('_').Last()) - 1;
        return RandomTreasureChestMasuDataDictionary[MasuDataID].m_Treasures;
    }

    public TreasureChestData.TreasureChestList GetTreasureChestListByName(string TreasureName)
    {
        // Returns null for a name that was not loaded.
        if (TreasureChestListDictionaryCache.ContainsKey(TreasureName))
        {
            return TreasureChestListDictionaryCache[TreasureName];
        }
        return null;
    }

    public override IEnumerator LoadData()
    {
        // Differs from the base LoadData only in passing true as the third argument.
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
        yield break;
    }

    public override void DataProcess(string data)
    {
        string[] result = data.Split(new string[] { DataDownloader.DetachString },StringSplitOptions.None);

        // downloadIndex is not reset, so segments of a later call are numbered after those already
        // parsed.
        for (int i = 0; i < result.Length; i++, downloadIndex++)
        {
            string cache = result[i];

            switch (downloadIndex)
            {
                case 0:
                    setUpTreasureChestListData(cache);
                    break;

                case 1:
                    setUpTreasureChestMasuData(cache);
                    break;

                default:
                    // Segments past the second are only logged, not parsed.
                    Debug.LogWarning("Skill Data Index was Out of range "+ downloadIndex);
                    break;
            }

        }
    }


    private void setUpTreasureChestListData(string data) 
    {
        string[] result = data.Split(new char[] { '\n' });
        for(int i = 1; i < result.Length; i++)
        {
            string[] column = result[i].Split(new char[] { ',' });
            // The header row is skipped by starting at 1, and rows without a name in column 1 are
            // ignored.
            if(column.Length > 1 && column[1].Length !=0)
            {
                int ID = int.Parse(column[0]);
                TreasureChestData.TreasureChestList list = new TreasureChestData.TreasureChestList()
                {
                    m_Id = ID,
                    m_Name = column[1],
                    m_Description = column[2],
                    m_RewardType = (TreasureChestRewardType)Int32.Parse(column[3]),
                    m_value = column[4].Trim(), 
                    m_SpriteId = column[5].Trim()
                };
                TreasureChestListDictionary.Add(ID, list);
                // A repeated id or name makes Dictionary.Add throw ArgumentException.
                TreasureChestListDictionaryCache.Add(column[1], list);
            }
        }
    }

    /// <summary>
    /// Unlike the list parser, this one keeps every line after the header, so each must start with
    /// an integer id and have a parseable bool in column 3.
    /// </summary>
    public void setUpTreasureChestMasuData(string data) 
    {
        string[] result = data.Split(new char[] { '\n' });
        for (int i = 1; i < result.Length; i++)
        {
            string[] column = result[i].Split(new char[] { ',' });
            int ID = int.Parse(column[0]);
            List<string> rewardItems = new List<string>();
            // Every non-empty cell from column 4 onward is a reward name, trimmed; empty cells are
            // dropped.
            for (int ii = 4; ii < column.Length; ii++)
            {
                if(column[ii].Length > 0)
                {
                    rewardItems.Add(column[ii].Trim());
                }
            }
            TreasureChestMasuDataDictionary.Add(ID, new TreasureChestData.TreasureChestMasuData()
            {
                m_Id = ID,
                m_Name = column[1].Trim(),
                m_MasuType= (MasuType)Enum.Parse(typeof(MasuType),column[2].Trim()),
                m_isRandom = bool.Parse(column[3]),
                m_Treasures = rewardItems
            });
            // A random row is added again under the same id, and both records share the same
            // rewardItems list instance.
            if (bool.Parse(column[3]))
            {
                RandomTreasureChestMasuDataDictionary.Add(ID, new TreasureChestData.TreasureChestMasuData()
                {
                    m_Id = ID,
                    m_Name = column[1].Trim(),
                    m_MasuType = (MasuType)Enum.Parse(typeof(MasuType), column[2].Trim()),
                    m_isRandom = bool.Parse(column[3]),
                    m_Treasures = rewardItems
                });
            }
        }
    }
}
