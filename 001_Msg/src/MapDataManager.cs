/*
 * Stores each downloaded map sheet as rows keyed by line number, under a MapName equal to the
 * sheet's position. DataProcess splits the text on DataDownloader.DetachString and hands every
 * section to setUpMapData, raising downloadIndex after each, so the next section lands under the
 * next MapName. setUpMapData also dequeues one entry from DataDownloader.GetDownloadDataQueue per
 * section.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapDataManager : DataConvertBase<MapDataManager>
{
    /// <summary> ログをだすかどうか </summary>
    public bool useLog = false;

    protected const string dataLink = "YOUR_MAP_SPREADSHEET_ID";
    public int downloadIndex;
    public Dictionary<MapName, Dictionary<int, List<string>>> dataCore = new Dictionary<MapName, Dictionary<int, List<string>>>();


    /// <summary> キーからマップデータを返す </summary>
    public Dictionary<int, List<string>> GetDataByKey(MapName key)
    {
        // Throws KeyNotFoundException for a map that was not loaded.
        return dataCore[key];
    }

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        string[] data_array = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);

        foreach (var item in data_array)
        {
            setUpMapData(item);
            downloadIndex++;
        }
    }

    private void setUpMapData(string data)
    {
        string[] data_line = data.Split('\n');
        int num = 0;
        DataDownloader.GetDownloadDataQueue.Dequeue();

        Dictionary<int, List<string>> releaseDict = new Dictionary<int, List<string>>();

        foreach (var item in data_line)
        {
            List<string> dataKeyvalue = new List<string>();
            string[] data_col = item.Split(',');
            for (int j = 0; j < data_col.Length; j++)
            {
                // Blank cells after the first become "-", so "a,,b" is stored as [a, -, b], while
                // a blank first cell stays empty.
                if (j > 0 && j < data_col.Length && data_col[j].Length < 1)
                {
                    dataKeyvalue.Add("-");
                }
                else
                {
                    dataKeyvalue.Add(data_col[j]);
                }
            }
            releaseDict.Add(num, dataKeyvalue);
            num++;
        }
        // The cast does not check range, so an index beyond the declared MapName members is still
        // stored as a number.
        dataCore.Add((MapName)downloadIndex, releaseDict);
    }
}
