/*
 * Loads five event gallery tables from one sectioned download and finds the events that involve a
 * given character sprite. DataProcess sends sections 0 to 4 to GetIDToScriptNumberDictionary,
 * which builds an id-keyed dictionary of EventGalleryData for each section.
 * GetCharacterEvenetGalleryDataBySpriteID filters all five dictionaries with CharacterInEvent,
 * which matches the sprite id against the underscore-separated segments of each script number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventGarellyDataManager : DataConvertBase<EventGarellyDataManager>
{
    public bool useLog;

    /// <summary>
    /// Each of the five tables is replaced whole when its section is parsed; they stay empty until
    /// then.
    /// </summary>
    Dictionary<int, EventGalleryData> FriendEventDictionary = new Dictionary<int, EventGalleryData>();
    Dictionary<int, EventGalleryData> RandanEvenetDictionary = new Dictionary<int, EventGalleryData>();
    Dictionary<int, EventGalleryData> SREventDictionary = new Dictionary<int, EventGalleryData>();
    Dictionary<int, EventGalleryData> UREventDictionary = new Dictionary<int, EventGalleryData>();
    Dictionary<int, EventGalleryData> SeasonEventDictionary = new Dictionary<int, EventGalleryData>();


    protected const string dataLink = "YOUR_EVENT_GALLERY_SHEET_ID";

    public int downloadIndex = 0;

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        // 使うのはデータ群だけ
        var allData = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

        // The switch has no default, so a section after index 4 is ignored without a log.
        for (int i = 0; i < allData.Length; ++downloadIndex, ++i)
        {
            var item = allData[i];
            switch (downloadIndex)
            {
                case 0:
                    {
                        FriendEventDictionary = GetIDToScriptNumberDictionary(item);
                        break;
                    }

                case 1:
                    {
                        RandanEvenetDictionary = GetIDToScriptNumberDictionary(item);
                        break;
                    }
                case 2:
                    {
                        SREventDictionary = GetIDToScriptNumberDictionary(item);
                        break;
                    }
                case 3:
                    {
                        UREventDictionary = GetIDToScriptNumberDictionary(item);
                        break;
                    }
                case 4:
                    {
                        SeasonEventDictionary = GetIDToScriptNumberDictionary(item);
                        break;
                    }
            }
        }
    }

    private Dictionary<int, EventGalleryData> GetIDToScriptNumberDictionary(string data)
    {
        Dictionary<int, EventGalleryData> dic = new Dictionary<int, EventGalleryData>();
        var lines = data.Split('\n');

        // Skips the header row; rows whose first cell is empty are passed over, and any other id
        // must parse as an integer.
        for (int i = 1; i < lines.Length; ++i)
        {
            var lineInfo = lines[i].Split(',');
            if (lineInfo[0] == "") continue;

            var temp = new EventGalleryData
            {
                ID = int.Parse(lineInfo[0]),
                ScriptNumber = lineInfo[1],
                EventName = lineInfo[2],
            };
            // Add throws if an id repeats within one section.
            dic.Add(temp.ID, temp);
        }

        return dic;
    }

    public List<EventGalleryData> GetCharacterEvenetGalleryDataBySpriteID(string spriteID)
    {
        var FriendEvent = FriendEventDictionary.Values.Where(data => CharacterInEvent(data.ScriptNumber, spriteID));
        var RandanEvent = RandanEvenetDictionary.Values.Where(data => CharacterInEvent(data.ScriptNumber, spriteID));
        var SeasonEvent = SeasonEventDictionary.Values.Where(data => CharacterInEvent(data.ScriptNumber, spriteID));
        var SREvent = SREventDictionary.Values.Where(data => CharacterInEvent(data.ScriptNumber, spriteID));
        var UREvent = UREventDictionary.Values.Where(data => CharacterInEvent(data.ScriptNumber, spriteID));

        // The results are in Friend, Randan, Season, SR, UR order, which differs from the load
        // order, where SR and UR come before Season.
        return FriendEvent.Concat(RandanEvent).Concat(SeasonEvent).Concat(SREvent).Concat(UREvent).ToList();
    }

    private bool CharacterInEvent(string scriptNumber, string spriteID)
    {
        var split = scriptNumber.Split('_');
        // Starts at segment 1, so the first segment is never compared. The sprite id is
        // zero-padded to three characters: "12" matches "ev_012_045", but an id of four or more
        // digits stays unpadded.
        for (int i = 1; i < split.Length; i++)
        {
            if(split[i] == spriteID.PadLeft(3, '0'))
            {
                return true;
            }
        }

        return false;
    }
}
/// <summary>
/// A plain holder for one gallery row: its id, its script number and its event name.
/// </summary>
public class EventGalleryData
{
    public int ID;
    public string ScriptNumber;
    public string EventName;
}
