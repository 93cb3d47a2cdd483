/*
 * Saves player progress for Usami entries and loads their base definitions. Two encrypted text
 * files under the persistent data path hold the IDs whose reward was collected, one ID per line,
 * and the progress counters, one "id,value" pair per line. The Update methods read state from
 * UsamiManager, join it with newlines, encrypt it through DraEncoder and save it. The Get methods
 * read, decrypt and parse the same layout back. GetOriUsamiCSVFileData builds UsamiData records
 * from a CSV TextAsset assigned in the inspector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DraUsamiFileManager : MonoSingleton<DraUsamiFileManager>
{
    public string UsamiFileLocation
    {
        get { return Application.persistentDataPath + "\\" + "UsamiFile"; }
        private set { }
    }

    const string UsamiFileName = "UsamiRecordFile.uf";
    const string UsamiProgressFileName = "UsamiProgress.uf";
    const string FileKey = "<FILE_KEY>";


    [SerializeField] private TextAsset OriUsamiCSVFile;

    public char FileSplitFormatMark
    {
        get { return ','; }
    }

    private DraUsamiFileManager()
    {
    }

    public List<int> GetGottedIDList()
    {
        var gottedUsamiList = new List<int>();
        var readData =
            SimpleSaveTextFile.ReadTextFile(
                Path.Combine(Application.persistentDataPath, "UsamiFile", UsamiFileName)
            );

        // An empty read counts as no record and returns the empty list, so Decrypt is never called
        // on empty input.
        if (readData == "") //no file or no record read ,return
        {
            return gottedUsamiList;
        }

        readData = DraEncoder.Decrypt(readData);
        var splitFileData = readData.Split('\n');
        foreach (var eachStr in splitFileData)
        {
            int value;
            // Lines that are not integers are skipped instead of throwing.
            if (int.TryParse(eachStr, out value))
            {
                gottedUsamiList.Add(int.Parse(eachStr));
            }
        }

        return gottedUsamiList;
    }


    public void UpdateUsamiFile()
    {
        var gottedUsamiList = new List<string>();
        foreach (var usami in UsamiManager.Instance.UsamiList)
        {
            if (usami.RewardBeenGetted)
            {
                gottedUsamiList.Add(usami.ID.ToString());
            }
        }

        // IDs are joined with '\n' and get no trailing separator; IDs 3 and 7 give "3\n7". With no
        // collected rewards, the empty string is still encrypted and saved.
        var outputString = "";
        for (int i = 0; i < gottedUsamiList.Count; i++)
        {
            outputString += gottedUsamiList[i];
            if (i != gottedUsamiList.Count - 1)
            {
                outputString += "\n";
            }
        }

        outputString = DraEncoder.Encrypt(outputString);
        SimpleSaveTextFile.SaveTextFile(Path.Combine(Application.persistentDataPath, "UsamiFile", UsamiFileName),
            outputString,
            useBad: false);
    }

    public Dictionary<int, int> GetUsamiProgressRecord()
    {
        var returnData = new Dictionary<int, int>();
        var readData =
            SimpleSaveTextFile.ReadTextFile(
                Path.Combine(Application.persistentDataPath, "UsamiFile", UsamiProgressFileName));

        if (readData == "") //no file or no record read ,return
        {
            return returnData;
        }

        readData = DraEncoder.Decrypt(readData);
        var splitFileData = readData.Split('\n');
        foreach (var eachLine in splitFileData)
        {
            // Blank lines are skipped. A non-empty line with no comma or with non-numeric fields
            // throws from int.Parse or from the index, and a repeated id throws from
            // Dictionary.Add.
            if (string.IsNullOrEmpty(eachLine))
            {
                continue;
            }

            //id,value
            var splitOriData = eachLine.Split(MonoSingleton<DraUsamiFileManager>.Instance.FileSplitFormatMark);
            var key = int.Parse(splitOriData[0]);
            var value = int.Parse(splitOriData[1]);
            var kvp = new KeyValuePair<int, int>(key, value);
            returnData.Add(kvp.Key, kvp.Value);
        }

        return returnData;
    }

    public void UpdateUsamiProgressFile()
    {
        var tmpString = new List<string>();
        foreach (var kvp in UsamiManager.Instance.UsamiProgressDictionary)
        {
            // Zero counters are not written, so after a reload they are absent from the dictionary
            // that GetUsamiProgressRecord returns.
            if (kvp.Value != 0)
            {
                tmpString.Add(string.Format("{0},{1}", kvp.Key, kvp.Value));
            }
        }

        var outputString = "";
        for (int i = 0; i < tmpString.Count; i++)
        {
            outputString += tmpString[i];
            if (i != tmpString.Count - 1)
            {
                outputString += "\n";
            }
        }

        outputString = DraEncoder.Encrypt(outputString);
        SimpleSaveTextFile.SaveTextFile(Path.Combine(Application.persistentDataPath, "UsamiFile", UsamiProgressFileName),
            outputString,
            useBad: false);
    }

    public List<UsamiData> GetOriUsamiCSVFileData()
    {
        // Trim removes outer whitespace, so a final newline produces no empty row. The loop starts
        // at 1 to skip the header row.
        var computeResult = OriUsamiCSVFile.text.Trim().Split('\n');

        var returnData = new List<UsamiData>();
        for (int i = 1; i < computeResult.Length; i++)
        {
            // Columns read are 0 id, 2 message, 3 performance power, 4 trophy code, 5 coin code
            // and 6 value. Column 1 is not read. A plain comma split means a comma inside a
            // message shifts every later column.
            var eachLineData = computeResult[i].Split(',');

            var id = int.Parse(eachLineData[0]);
            var crossoutId = 0;
            // An empty column 3 defaults to 1. For example, a message "Win <performance_pow>
            // times" with an empty column 3 becomes "Win 1 times".
            var performancePow = eachLineData[3] == "" ? 1 : int.Parse(eachLineData[3]);
            var message = eachLineData[2].Replace("<performance_pow>", performancePow.ToString());
            var orange = false;
            var trohpyType = ChangeToTrophyType(int.Parse(eachLineData[4]));
            var coinType = ChangeToCoinType(int.Parse(eachLineData[5]));
            var value = int.Parse(eachLineData[6]);
            var allowTranslation = false;
            var isRewardBeenGetted = false;
            var isGetByConditon = false;

            var insertData = new UsamiData(id, message, orange, trohpyType, coinType, value, allowTranslation, crossoutId, performancePow, isRewardBeenGetted, isGetByConditon);
            returnData.Add(insertData);
        }

        return returnData;
    }

    private TrophyType ChangeToTrophyType(int csvType)
    {
        // Codes 1 to 4 map to Bronze, Sliver, Gold and Platinum. Any other code throws and stops
        // the whole CSV load.
        switch (csvType)
        {
            case 1:
                return TrophyType.Bronze;
            case 2:
                return TrophyType.Sliver;
            case 3:
                return TrophyType.Gold;
            case 4:
                return TrophyType.Platinum;
            default:
                throw new Exception("Invald Trophy Type in csv : " + csvType);
        }
    }

    private CoinType ChangeToCoinType(int csvType)
    {
        // Codes 1 to 4 map to the four coin types in order. Any other code throws.
        switch (csvType)
        {
            case 1:
                return CoinType.Monokuma;
            case 2:
                return CoinType.GoldMonokuma;
            case 3:
                return CoinType.Monomi;
            case 4:
                return CoinType.Kibou;
            default:
                throw new Exception("Invald Trophy coin in csv : " + csvType);
        }
    }

    private void CheckDirectory(string path)
    {
        if (!System.IO.Directory.Exists(path))
        {
            System.IO.Directory.CreateDirectory(path);
        }
    }
}
