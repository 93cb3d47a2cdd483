/*
 * Downloads element definitions, parses them from CSV into a dictionary keyed by element id, and
 * answers lookups by id or by name. LoadData starts the download with AfterDownload as its
 * callback. DataProcess sends section 0 of the sectioned text to setUpElementData, which fills the
 * dictionary that all three getters read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class ElementDataManager : DataConvertBase<ElementDataManager>
{
    public bool useLog;

    /// <summary>
    /// Filled only by setUpElementData; Add throws if an id repeats.
    /// </summary>
    Dictionary<int, ElementList> ElementDictionary = new Dictionary<int, ElementList>();


    protected const string dataLink = "YOUR_ELEMENT_SHEET_ID";

    public int downloadIndex = 0;

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        var allData = data.Split(new string[] { DataDownloader.DetachString  }, StringSplitOptions.None);

        foreach (var item in allData)
        {
            switch (downloadIndex)
            {
                case 0:
                    {
                        setUpElementData(item);          

                        break;
                    }
                default:
                    {
                        Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
                        break;
                    }
            }
            downloadIndex++;
            
        }
    }

    private void setUpElementData(string data)
    {
        var lines = data.Split('\n');

        // Starts at 2, so the first two rows are treated as headers; columns are id, name, appear
        // level, and the id and level must parse as integers.
        for (int i = 2; i < lines.Length; ++i)
        {
            var lineInfo = lines[i].Split(',');

            var index = int.Parse(lineInfo[0]);
            var Name = lineInfo[1];
            var appear_Level = int.Parse(lineInfo[2]);

            ElementDictionary.Add(index, new ElementList
            {
                element_ID = index,
                element_Name = Name,
                appear_Level = appear_Level,
            });
        }
    }

    public List<ElementList> GetElementLists()
    {
        // Returns a new list on each call, but its elements are the stored objects, so changes to
        // them affect later lookups.
        return ElementDictionary.Values.ToList();
    }

    public ElementList GetElementByID(int id)
    {
        // Returns null for an unknown id, unlike the throwing indexer.
        if (ElementDictionary.ContainsKey(id))
        {
            return ElementDictionary[id];
        }
        else
        {
            return null;
        }
    }

    public ElementList GetElementByElementName(string name)
    {
        // Linear scan with an exact, case-sensitive match; if names repeat, the first one met in
        // dictionary order is returned, and a miss logs the name and returns null.
        foreach(var element in ElementDictionary.Values)
        {
            if(element.element_Name == name)
            {
                return element;
            }
        }

        Debug.Log($"{name} は知らない素材");
        return null;
    }
}
