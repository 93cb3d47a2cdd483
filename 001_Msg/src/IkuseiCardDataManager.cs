/*
 * Turns downloaded spreadsheet text into card and present records keyed by ID, and answers lookups
 * over them. LoadData passes AfterDownload to DataDownloader.Downloader. DataProcess splits the
 * combined text on DataDownloader.DetachString and sends the section at downloadIndex 0 to
 * setUpCardListData and 1 to setUpPresentData, warning for any further section. Each parser splits
 * rows on commas and fills the dictionary that the getters read. GetSellCardLocations is also used
 * by the equipment loader.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using Cysharp.Text;

public class IkuseiCardDataManager : DataConvertBase<IkuseiCardDataManager>
{
    /// <summary> ログをだすかどうか </summary>
    public bool useLog = false;

    protected const string dataLink = "YOUR_CARD_SPREADSHEET_ID";
    /// <summary>
    /// Counts sections across DataProcess calls and is not reset here, so a second call starts past
    /// 1 and only logs warnings.
    /// </summary>
    public int downloadIndex;
    Dictionary<int, IkuseiCardList.CardList> CardListDictionary = new Dictionary<int, IkuseiCardList.CardList>();
    Dictionary<int, IkuseiCardList.PresentList> PresentListDictionary = new Dictionary<int, IkuseiCardList.PresentList>();

    public List<IkuseiCardList.CardList> GetAllCards()
    {
        return CardListDictionary.Values.ToList();
    }

    /// <summary> カードリストを返す </summary>
    public IkuseiCardList.CardList GetCardListByCardId(int id)
    {
        // Throws KeyNotFoundException when no card with this ID was loaded.
        return CardListDictionary[id];
    }

    /// <summary> 島ごとにカードリストを返す </summary>
    public List<IkuseiCardList.CardList> GetCardListsByIsland(DraIkuseiEnums.SellCardLocation island)
    {
        // Matches cards whose sell-location columns marked this island, as built by
        // GetSellCardLocations.
        return CardListDictionary.Values.Where(item => item.SellCardLocations.Contains(island)).ToList();
    }

    /// <summary> プレゼントリストを返す </summary>
    public List<IkuseiCardList.PresentList> GetPresentList()
    {
        return PresentListDictionary.Values.ToList();
    }
        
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
                case 0: setUpCardListData(item_data); break;
                case 1: setUpPresentData(item_data); break;
                default: Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex); break;
            }
        }
    }

    private void setUpCardListData(string data)
    {
        string[] data_line = data.Split('\n');

        // Starts at 1 to skip the header row; every later line needs at least 12 comma-separated
        // columns or indexing throws.
        for (int i = 1; i < data_line.Length; i++)
        {
            string[] data_col = data_line[i].Split(',');

            // A row is kept if column 1 (the name) or column 7 has text; rows blank in both are
            // skipped.
            if (data_col[1].Length != 0 || data_col[7].Length != 0)
            {
                // Columns 5 to 10 are the six sell-location flags; any price containing a hyphen,
                // such as "-" or even "-5", becomes -1.
                var _cardList = new IkuseiCardList.CardList()
                {
                    m_ID = int.Parse(data_col[0]),
                    m_ItemName = data_col[1].TrimEnd(),
                    m_ItemDescription = data_col[2],
                    m_EffectDescription = data_col[3],
                    CardType = (DraIkuseiEnums.CardType)(int.Parse(data_col[4])),
                    SellCardLocations = GetSellCardLocations(new string[] { data_col[5], data_col[6], data_col[7], data_col[8], data_col[9], data_col[10] }),
                    Price = data_col[11].Contains("-") ? -1 : int.Parse(data_col[11]),
                };
                // Dictionary.Add throws ArgumentException on a repeated ID, so IDs must be unique
                // within the sheet.
                CardListDictionary.Add(_cardList.m_ID, _cardList);
                if (useLog) { _cardList.ShowData(); }
            }
        }
    }

    private void setUpPresentData(string data)
    {
        string[] line_split = data.Split('\n');

        for (int i = 1; i < line_split.Length; i++)
        {
            string[] col_split = line_split[i].Split(',');

            // Unlike the card sheet, no row is skipped here; column 2 must name a ProductTag
            // member, and column 5 uses the invariant culture, so "1.5" means one and a half on
            // any machine.
            var _presentList = new IkuseiCardList.PresentList()
            {
                m_ID = int.Parse(col_split[0]),
                m_ItemName = col_split[1],
                titleTag = (DraIkuseiEnums.ProductTag)Enum.Parse(typeof(DraIkuseiEnums.ProductTag), col_split[2].Trim()),
                m_No = int.Parse(col_split[3].Trim()),
                m_EffectDescription = col_split[4],
                m_Value_1 = float.Parse(col_split[5], System.Globalization.CultureInfo.InvariantCulture),
                ItemRarity = (DraIkuseiEnums.ItemRarity)(int.Parse(col_split[6])),
                Price = int.Parse(col_split[7]),
            };
            PresentListDictionary.Add(_presentList.m_ID, _presentList);
            if (useLog) { _presentList.ShowData(); }
        }
    }

    /// <summary>
    /// リストを入れたジェネリック型リストを返す
    /// </summary>
    public static List<DraIkuseiEnums.SellCardLocation> GetSellCardLocations(string[] shima_data)
    {
        List<DraIkuseiEnums.SellCardLocation> shimaList = new List<DraIkuseiEnums.SellCardLocation>();
        for (int i = 0; i < shima_data.Length; i++)
        {
            // Each non-empty cell marks the location whose enum value equals its position,
            // whatever its text: {"", "x", "", "", "0", ""} yields locations 1 and 4.
            if (shima_data[i].Length > 0)
            {
                shimaList.Add((DraIkuseiEnums.SellCardLocation)i);
            }
        }
        return shimaList;
    }
}
