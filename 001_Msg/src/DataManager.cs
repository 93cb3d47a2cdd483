/*
 * Splits the combined download text back into tables, pairing each piece with the next name from
 * DataDownloader.GetDownloadDataQueue. Each piece is stored either as a key/type/value parameter
 * table or as rows of raw cells. Parameter tables are the names listed by SetUpParameterTables,
 * which Start must run before DataProcess; after all pieces are stored, DataProcess hands off to
 * GameMainParameter's DoDataInit.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DataManager : DataConvertBase<DataManager>
{
    /// <summary>
    /// Non-parameter tables: table name, then row index from 0 with the header row included, then
    /// the cells of that row.
    /// </summary>
    public Dictionary<string, Dictionary<int, List<string>>> dataCore = new Dictionary<string, Dictionary<int, List<string>>>();
    /// <summary>
    /// Parameter tables: table name, then parameter key, then the parsed entry.
    /// </summary>
    public Dictionary<string, Dictionary<string, ParameterStruct>> parameterCore = new Dictionary<string, Dictionary<string, ParameterStruct>>();

    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    private List<string> allParameterTables;
    

    protected const string MainParameterTableName = "GameParameter";
    protected const string UsamifuroaTableName = "Usamifuroa";

    public const bool useLog = false;
    public int downloadIndex;

    void Start()
    {
        DataLink = dataLink;
        DontDestroyOnLoad(gameObject);

        SetUpParameterTables();
    }

    public void SetUpParameterTables()
    {
        allParameterTables = new List<string>()
        {
            MainParameterTableName,
            UsamifuroaTableName
        };
    }

    public override void DataProcess(string data)
    {
        foreach (var rowData in data.Split(new[] { DataDownloader.DetachString }, StringSplitOptions.None))
        {
            var downloadRow = rowData.Split('\n');
            var RowCounter = 0;
            // Pieces and names line up because the downloader enqueues a name exactly when it
            // appends a non-null text; an extra piece makes Dequeue throw
            // InvalidOperationException.
            var downloadDataName = DataDownloader.GetDownloadDataQueue.Dequeue();
            if (allParameterTables.Contains(downloadDataName))
            {
                var subCore = new Dictionary<string, ParameterStruct>();
                // The header row is skipped; each later row needs at least three columns (key,
                // type, value), and a repeated key keeps its first value.
                foreach (var r in downloadRow)
                {
                    if (RowCounter == 0)
                    {
                        RowCounter++;
                        continue;
                    }
                    var split = r.Split(',');
                    if (!subCore.ContainsKey(split[0]))
                        subCore.Add(split[0], new ParameterStruct(split[0], split[1], split[2]));
                    
                }
                // Dictionary.Add throws on a name already stored, so the same table cannot be
                // processed twice by one DataManager.
                parameterCore.Add(downloadDataName, subCore);
            }
            else
            {
                var subCore = new Dictionary<int, List<string>>();
                foreach (var sd in downloadRow)
                {
                    var dataColumn = new List<string>();
                    var splitData = sd.Split(',');
                    for (int i = 0; i < splitData.Length; i++)
                    {
                        // Empty cells after the first column become "-", while an empty first cell
                        // stays empty: "a,,c" gives [a, -, c] and ",b" gives [, b].
                        if (i > 0 && i < splitData.Length && splitData[i].Length < 1)
                        {
                            dataColumn.Add("-");
                            continue;
                        }
                        dataColumn.Add(splitData[i]);
                    }

                    subCore.Add(RowCounter, dataColumn);
                    RowCounter++;
                }
                dataCore.Add(downloadDataName, subCore);
            }
            downloadIndex++;
        }
        GameMainParameter.Instance.DoDataInit();
    }

    /// <summary>
    /// Looks up by the enum member's name; a miss is logged and returns null.
    /// </summary>
    public Dictionary<int, List<string>> GetDataByKey(MasterSubDataKeys key)
    {
        if (dataCore.ContainsKey(key.ToString()))
        {
            return dataCore[key.ToString()];
        }
        Debug.LogError("Not Found Any Match Data Key =>" + key.ToString());
        return null;
    }

    /// <summary>
    /// Returns null without logging when the table is absent.
    /// </summary>
    public Dictionary<string, ParameterStruct> GetTargetParameterDictionaryByKey(string key)
    {
        if (parameterCore.ContainsKey(key))
        {
            return parameterCore[key];
        }
        return null;
    }

    [Serializable]
    public class ParameterStruct
    {
        public string Key;
        public DataParameterConverter.DataType Type;
        public string Value;

        /// <summary>
        /// newType must be a DataType member name, because the type is parsed with Enum.Parse.
        /// </summary>
        public ParameterStruct(string newKey, string newType, string newValue)
        {
            Key = newKey;
            Type = DataParameterConverter.GetTypeByString(newType);
            Value = newValue;
        }
    }


    /// <summary>
    /// The indexer throws KeyNotFoundException if the main parameter table was not loaded; the same
    /// holds for GetUsamifuroaParameter.
    /// </summary>
    public Dictionary<string, ParameterStruct> GetMainParameter()
    {
        return parameterCore[MainParameterTableName];
    }

    public Dictionary<string, ParameterStruct> GetUsamifuroaParameter()
    {
        return parameterCore[UsamifuroaTableName];
    }

}
