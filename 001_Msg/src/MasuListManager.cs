/*
 * Reads one downloaded sheet of square settings into a table keyed by MasuType and then
 * CardRarity. DataProcess splits the text on DataDownloader.DetachString, parses only the section
 * at downloadIndex 0 with setUpMasuListData, and warns for the rest. Rarity is not a column: it
 * comes from a counter that cycles through four values as kept rows are read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class MasuListManager : DataConvertBase<MasuListManager>
{
    /// <summary> ログをだすかどうか </summary>
    public bool useLog = false;

    protected const string dataLink = "YOUR_MASU_SPREADSHEET_ID";
    public int downloadIndex;
    public Dictionary<MasuType, Dictionary<DraIkuseiEnums.CardRarity, IkuseiMasuList.MasuList>> MasuListDataDictionary = new Dictionary<MasuType, Dictionary<DraIkuseiEnums.CardRarity, IkuseiMasuList.MasuList>>();
      
    /// <summary> 変数でリストを返す </summary>
    public IkuseiMasuList.MasuList GetMasuListDataByMasuType(MasuType type, DraIkuseiEnums.CardRarity cardRarity)
    {
        // Throws KeyNotFoundException if the type, or that rarity within it, was never loaded.
        return MasuListDataDictionary[type][cardRarity];
    }

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        string[] data_array = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

        foreach (var item in data_array)
        {
            switch (downloadIndex)
            {
                case 0: setUpMasuListData(item); break;
                default: Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex); break;
            }
            downloadIndex++;
        }
    }

    private void setUpMasuListData(string data)
    {
        string[] data_line = data.Split('\n');
        int num = 0;
        for (int i = 1; i < data_line.Length; i++)
        {
            string[] data_col = data_line[i].Split(',');
            // Column 0 is the ID; column 1 must be a MasuType member name or number, or Enum.Parse
            // throws; columns 2 and 3 are not read.
            int _ = int.Parse(data_col[0].Trim());

            MasuType tt = (MasuType)Enum.Parse(typeof(MasuType), data_col[1].Trim());

            // Rows of type Unknow or of value 0 are dropped and do not advance the rarity counter.
            if (tt != MasuType.Unknow && tt != 0)
            {
                IkuseiMasuList.MasuList masuData = new IkuseiMasuList.MasuList()
                {
                    m_ID = _,
                    masuType = tt,
                    MinValue = int.Parse(data_col[4].Trim()),
                    MaxValue = int.Parse(data_col[5].Trim()),
                    FragmentMagnification = int.Parse(data_col[6].Trim()),
                    NormalEventMagnification = int.Parse(data_col[7].Trim()),
                    FriendEventMagnification = int.Parse(data_col[8].Trim()),
                    AllowFriendReactionMagnification = bool.Parse(data_col[9]),
                    PreportyDownValues = int.Parse(data_col[10].Trim()),
                    PreportyDownAmount = int.Parse(data_col[11].Trim()),
                    AllowSpecialEvent = bool.Parse(data_col[12]),
                    SpecialEventMagnification = int.Parse(data_col[13].Trim())
                };

                // The first row of a type creates its inner dictionary and later rows join it; a
                // repeated (type, rarity) pair throws ArgumentException.
                if (MasuListDataDictionary.ContainsKey(masuData.masuType))
                {
                    MasuListDataDictionary[masuData.masuType].Add((DraIkuseiEnums.CardRarity)(num), masuData);
                }
                else
                {
                    var cardData = new Dictionary<DraIkuseiEnums.CardRarity, IkuseiMasuList.MasuList>();
                    cardData.Add((DraIkuseiEnums.CardRarity)(num), masuData);
                    MasuListDataDictionary.Add(masuData.masuType, cardData);
                }

                // Kept rows get rarities 0, 1, 2, 3, 0, ... in sheet order regardless of type, so
                // rows A,A,A,A,B,B,B,B give each type rarities 0 to 3; rows of one type must
                // therefore come in consecutive groups of four.
                num++;

                if (num == 4)
                {
                    num = 0;
                }
            }
        }
    }
}
