/*
 * Converts the placed Road and Masu objects into a character grid and saves it as CSV under the
 * data path's Resources folder. GetAllBlocksInit groups objects into rows by exact z position,
 * sorts the rows by z and each row by x, and tracks the x extent. Print2dData then writes one line
 * per row, choosing each object's column by its distance from MaxX and spawning a CheckObj marker
 * at its position.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class MapDataConverter : MonoBehaviour
{
    public bool AllowConverterData;

    [Header("道路とマスをデータ化機能")] public string FileName = "OutPut.csv";

    public PoolBehaviour CheckObj;

    private string OutPutFilePath;

    private List<Transform> AllBlocks;

    public Dictionary<int, List<Transform>> Main2DCSVData;

    /// <summary>
    /// Both start at 0, so the tracked range always includes x = 0.
    /// </summary>
    private float MinX = 0, MaxX = 0;

    private bool isInit = false;

    public IEnumerator GetAllBlocksInit()
    {
        MinX = 0;
        MaxX = 0;
        AllBlocks = new List<Transform>();
        Main2DCSVData = new Dictionary<int, List<Transform>>();
        OutPutFilePath = Path.Combine(Application.dataPath, "Resources");
        foreach (var item in GameObject.FindGameObjectsWithTag("Road"))
        {
            AllBlocks.Add(item.transform);
        }

        foreach (var item in GameObject.FindGameObjectsWithTag("Masu"))
        {
            AllBlocks.Add(item.transform);
        }


        var tmpDic = new Dictionary<float, List<Transform>>();
        for (int i = 0; i < AllBlocks.Count; i++)
        {
            var pos = AllBlocks[i].position;
            // Rows are keyed by exact float z, so positions that differ only by rounding form
            // separate rows.
            if (!tmpDic.ContainsKey(pos.z))
            {
                var tmpTransformList = new List<Transform>();
                tmpTransformList.Add(AllBlocks[i]);
                tmpDic.Add(pos.z, tmpTransformList);
            }
            else
            {
                tmpDic[pos.z].Add(AllBlocks[i]);
            }
        }

        var sortedKeySets = tmpDic.Keys.ToList();
        sortedKeySets.Sort(((x, y) => x.CompareTo(y)));
        int count = 0;
        foreach (var key in sortedKeySets)
        {
            tmpDic[key].Sort((x, y) => { return x.position.x.CompareTo(y.position.x); });
            if (tmpDic[key].First().position.x <= MinX)
            {
                MinX = tmpDic[key].First().position.x;
            }

            if (tmpDic[key].Last().position.x >= MaxX)
            {
                MaxX = tmpDic[key].Last().position.x;
            }

            // Row keys run 0, 1, 2 … in ascending z order.
            Main2DCSVData.Add(count, tmpDic[key]);
            count++;
        }

        Debug.Log(string.Format(" ===== MIN X = {0} , MAX X = {1}", MinX, MaxX));

        if (AllowConverterData)
        {
            Print2dData();
        }

        isInit = true;
        yield return null;
    }

    public void Print2dData()
    {
        Debug.Log("==========================================");
        var tmp2DRead = new List<string>();

        string outPutString = "";

        foreach (var key in Main2DCSVData.Keys)
        {
            InitDataMark(ref tmp2DRead);
            foreach (var t in Main2DCSVData[key])
            {
                var pos = t.position;

                // The column is the truncated distance from MaxX, so the grid runs from largest x
                // to smallest. With MaxX 4, an object at x 1.5 lands in column 2.
                DoAddMapMark(ref tmp2DRead, (int) Mathf.Abs(pos.x - MaxX), t);

                var obj = CheckObj.Create();
                obj.transform.position = pos;
            }

            outPutString += string.Join(",", tmp2DRead.ToArray()) + '\n';
            tmp2DRead.Clear();
        }
        SimpleSaveTextFile.SaveTextFile(Path.Combine(OutPutFilePath, FileName), outPutString, true);
        Debug.Log(outPutString);
        Debug.Log("==========================================");
    }

    public void InitDataMark(ref List<string> outPutData)
    {
        // Adds one "X" for each integer from ceil(MaxX) down to ceil(MinX). MinX -2 and MaxX 3
        // give six cells.
        for (int i = (int) Mathf.Ceil(MaxX); i >= (int) Mathf.Ceil(MinX); i--)
        {
            outPutData.Add("X");
        }
    }

    public void DoAddMapMark(ref List<string> outPutData, int index, Transform obj)
    {
        string markString = "";
        // At 90 degrees or more, a road is "-" and a Masu is left empty. Below 90 degrees, a road
        // is "|" and a Masu is "E".
        if (obj.localEulerAngles.y >= 90)
        {
            if (IsRoad(obj))
            {
                markString = "-";
            }
        }
        else
        {
            if (IsRoad(obj))
            {
                markString = "|";
            }
            else
            {
                markString = "E";
            }
        }

        outPutData[index] = markString;

    }

    public bool IsRoad(Transform obj)
    {
        return obj.CompareTag("Road");
    }
}
