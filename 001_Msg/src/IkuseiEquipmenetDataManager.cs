/*
 * Builds two equipment tables from downloaded spreadsheet text and offers lookups by type, rank,
 * island, ID and name. LoadData passes AfterDownload to DataDownloader.Downloader. DataProcess
 * splits the text on DataDownloader.DetachString and routes the section at downloadIndex 0 to
 * setUpEquipmentListData and 1 to setUpBattleEquipmentListData. The first table holds integer
 * stats plus shop data and reuses IkuseiCardDataManager.GetSellCardLocations. The second holds
 * float stats and element pairs. Both fill private dictionaries keyed by ID, which the getters
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

public class IkuseiEquipmenetDataManager : DataConvertBase<IkuseiEquipmenetDataManager>
{
    /// <summary> ログをだすかどうか </summary>
    public bool useLog = false;

    protected const string dataLink = "YOUR_EQUIPMENT_SPREADSHEET_ID";
    /// <summary>
    /// Shared across DataProcess calls and never reset here, so sections beyond the second only
    /// produce warnings.
    /// </summary>
    public int downloadIndex;
    Dictionary<int, IkuseiEquipmentList.EquipmenetList> EquipmentListDictionary = new Dictionary<int, IkuseiEquipmentList.EquipmenetList>();
    Dictionary<int, BattleEquipmentList> BattleEquipmentDictionary = new Dictionary<int, BattleEquipmentList>();


    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        string[] data_array = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

        for (int i = 0; i < data_array.Length; downloadIndex++, i++)
        {
            string item_data = data_array[i];
            switch (downloadIndex)
            {
                case 0: setUpEquipmentListData(item_data); break;
                case 1: setUpBattleEquipmentListData(item_data); break;
                default: Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex); break;
            }
        }
    }

    private void setUpEquipmentListData(string data)
    {
        string[] data_line = data.Split('\n');

        // Skips one header row; a row needs at least 22 columns, because column 21 is read.
        for (int i = 1; i < data_line.Length; i++)
        {
            string[] data_col = data_line[i].Split(',');

            // A row is kept if column 1 or column 7 has text; in a kept row, a blank numeric cell
            // from column 11 on still makes int.Parse throw.
            if (data_col[1].Length != 0 || data_col[7].Length != 0)
            {

                // Blank stat cells in columns 3 to 10 count as 0, so "5,,3" in columns 3 to 5
                // gives hp 5, cp 0, str 3.
                IkuseiEquipmentList.EquipmentProperty property = new IkuseiEquipmentList.EquipmentProperty()
                {
                    m_hp = (data_col[3].Length > 0 ? int.Parse(data_col[3]) : 0),
                    m_cp = (data_col[4].Length > 0 ? int.Parse(data_col[4]) : 0),
                    m_str = (data_col[5].Length > 0 ? int.Parse(data_col[5]) : 0),
                    m_vit = (data_col[6].Length > 0 ? int.Parse(data_col[6]) : 0),
                    m_int = (data_col[7].Length > 0 ? int.Parse(data_col[7]) : 0),
                    m_end = (data_col[8].Length > 0 ? int.Parse(data_col[8]) : 0),
                    m_agi = (data_col[9].Length > 0 ? int.Parse(data_col[9]) : 0),
                    m_lck = (data_col[10].Length > 0 ? int.Parse(data_col[10]) : 0)
                };

                // Columns 12 to 17 are the six sell-location flags; the effect and unlock text is
                // trimmed of surrounding whitespace.
                var _eqList = new IkuseiEquipmentList.EquipmenetList()
                {
                    m_ID = int.Parse(data_col[0]),
                    m_EquipmentName = data_col[1],
                    m_Description = data_col[2],
                    property = property,
                    EquipmentType = (DraIkuseiEnums.EquipmentType)(int.Parse(data_col[11])),
                    SellCardLocations = IkuseiCardDataManager.GetSellCardLocations(new string[] { data_col[12], data_col[13], data_col[14], data_col[15], data_col[16], data_col[17] }),
                    Rank = int.Parse(data_col[18]),
                    Price = int.Parse(data_col[19]),
                    BattleEffect = data_col[20].Trim(),
                    UnlockLimit = data_col[21].Trim()
                };
                // A repeated ID throws ArgumentException.
                EquipmentListDictionary.Add(_eqList.m_ID, _eqList);
                if (useLog) { _eqList.ShowData(); }
            }
        }
    }

    private void setUpBattleEquipmentListData(string data)
    {
        string[] data_line = data.Split('\n');

        // Starts at 2, so this sheet has two header rows; there is no blank-row check, and every
        // row is added.
        for (int i = 2; i < data_line.Length; i++)
        {
            string[] data_col = data_line[i].Split(',');

            // Stats are floats parsed with the invariant culture, so "0.5" reads as one half on
            // any machine; blank cells become 0.
            IkuseiEquipmentList.EquipmentProperty property = new IkuseiEquipmentList.EquipmentProperty()
            {
                m_hp = (data_col[3].Length > 0 ? float.Parse(data_col[3], System.Globalization.CultureInfo.InvariantCulture) : 0),
                m_cp = (data_col[4].Length > 0 ? float.Parse(data_col[4], System.Globalization.CultureInfo.InvariantCulture) : 0),
                m_str = (data_col[5].Length > 0 ? float.Parse(data_col[5], System.Globalization.CultureInfo.InvariantCulture) : 0),
                m_vit = (data_col[6].Length > 0 ? float.Parse(data_col[6], System.Globalization.CultureInfo.InvariantCulture) : 0),
                m_int = (data_col[7].Length > 0 ? float.Parse(data_col[7], System.Globalization.CultureInfo.InvariantCulture) : 0),
                m_end = (data_col[8].Length > 0 ? float.Parse(data_col[8], System.Globalization.CultureInfo.InvariantCulture) : 0),
                m_agi = (data_col[9].Length > 0 ? float.Parse(data_col[9], System.Globalization.CultureInfo.InvariantCulture) : 0),
                m_lck = (data_col[10].Length > 0 ? float.Parse(data_col[10], System.Globalization.CultureInfo.InvariantCulture) : 0)
            };

            // Column 11 is the description and column 23 the battle effect; column 22 is not read.
            BattleEquipmentList list = new BattleEquipmentList()
            {
                m_ID = int.Parse(data_col[0]),
                m_EquipmentName = data_col[1],
                EquipmentType = (DraIkuseiEnums.EquipmentType)int.Parse(data_col[2]),
                property = property,
                m_Description = data_col[11],
                m_BattleEffect = data_col[23]
            };

            Dictionary<int, int> createElementList = new Dictionary<int, int>();
            //生成する属性
            for (int j = 12; j < 22; j += 2)
            {
                if (data_col[j] == "") { break; }
                createElementList.Add(int.Parse(data_col[j]), int.Parse(data_col[j + 1]));
            }
            list.createElementList = createElementList;

            // Duplicate IDs throw ArgumentException, as in the first table.
            BattleEquipmentDictionary.Add(list.m_ID, list);

        }
    }

    /// <summary> 装備リストを返す </summary>
    public List<IkuseiEquipmentList.EquipmenetList> GetEquipmenetLists()
    {
        return EquipmentListDictionary.Values.ToList();
    }

    /// <summary> 装備の種類とランクから装備を返す </summary>
    public IkuseiEquipmentList.EquipmenetList GetEquipmenetByRank(DraIkuseiEnums.EquipmentType type, int rank)
    {
        // Filters by type, then takes the first entry with that rank in dictionary enumeration
        // order; List.Find returns null when none matches.
        IkuseiEquipmentList.EquipmenetList returnData = GetEquipmenetLists().FindAll(x => x.EquipmentType == type).Find(x => x.Rank == rank);
        if (returnData != null)
        {
            return returnData;
        }
        else
        {
            return null;
        }
    }

    /// <summary> 島ごとの装備リストを返す </summary>
    public List<IkuseiEquipmentList.EquipmenetList> GetEquipmenetListsByIsland(DraIkuseiEnums.SellCardLocation island)
    {
        // Matches items whose sell-location columns marked this island.
        return EquipmentListDictionary.Values.Where(item => item.SellCardLocations.Contains(island)).ToList();
    }

    /// <summary> 戦闘装備のリストを返す </summary>
    public List<BattleEquipmentList> GetBattleEquipmentLists()
    {
        return BattleEquipmentDictionary.Values.ToList();
    }

    /// <summary> 戦闘装備のリストをIDで返す </summary>
    public BattleEquipmentList GetBattleEquipmentByID(int id)
    {
        // Returns null instead of throwing when the ID is absent.
        if (BattleEquipmentDictionary.ContainsKey(id))
        {
            return BattleEquipmentDictionary[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary> 戦闘装備のリストを名前で返す </summary>
    public BattleEquipmentList GetBattleEquipmentByName(string name)
    {
        // Linear scan using exact, case-sensitive string equality; if names repeat, the first
        // match wins.
        var lists = BattleEquipmentDictionary.Values.ToList();

        foreach (var item in lists)
        {
            if (item.m_EquipmentName == name)
            {
                return item;
            }
        }

        Debug.Log(string.Format("{0} は知らない装備", name));
        return null;
    }
}
