/*
 * Holds localized text tables and answers lookups by key in the language set in the static
 * CurrentUseLanguage. DataProcess splits the downloaded text into segments and fills the thirteen
 * public dictionaries in a fixed order. Each dictionary maps a key from column 0 of the sheet to
 * its six language columns. The Get methods index a dictionary directly, so a missing key or
 * language throws instead of returning a default.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class CommonTextManager : DataConvertBase<CommonTextManager>
{   
    protected const string dataLink = "YOUR_SHEET_ID";
    //----------------------- Download 
    public int downloadIndex = 0;
    //----------------------- Download
    public static LanguageKey CurrentUseLanguage;

    //common text dictionary
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaNameDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaNameShortDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaInfoDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> BattleDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> BadstatusDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> SkillNameDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> SkillInfoDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> StatusDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaSerifDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiAllDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiCardDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiPresentDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiEquipDic = new Dictionary<string, Dictionary<LanguageKey, string>>();

    /// <summary>
    /// The pattern matches a single ASCII letter only. "A" is translated when the language is not
    /// US, while "Alice" or any longer name is returned unchanged.
    /// </summary>
    public string GetCharacterNameByCheck(string engName)
    {
        var charaRegex = new Regex("^[a-zA-Z]$");

        if (charaRegex.IsMatch(engName) && CurrentUseLanguage != LanguageKey.US)
        {
            return CharaNameDic[engName][CurrentUseLanguage];
        }
        else
        {
            return engName;
        }
    }
    
    /// <summary>
    /// Dispatches to the getter for the group. An empty key returns "", a null key throws at
    /// key.Length, and any group without a case, including the character dialogue table, also
    /// returns "".
    /// </summary>
    public string GetLanguageDataByGroupAndKey(LanguageDataGroup group, string key)
    {
        if (key.Length == 0)    //if blank?
        {
            return "";
        }

        switch (group)
        {
            case LanguageDataGroup.CharacterName:
                return GetCharacterName(key);
            case LanguageDataGroup.CharacterNameShort:
                return GetCharacterNameShort(key);
            case LanguageDataGroup.CharacterInfo:
                return GetCharacterInfo(key);
            case LanguageDataGroup.Battle:
                return GetBattleMessage(key);
            case LanguageDataGroup.BattleBadstatus:
                return GetBattleBadStatus(key);
            case LanguageDataGroup.SkillName:
                return GetSkillName(key);
            case LanguageDataGroup.SkillInfo:
                return GetSkillInfo(key);
            case LanguageDataGroup.Status:
                return GetStatus(key);
            case LanguageDataGroup.IkuseiAll:
                return GetIkuseiAllDic(key);
            case LanguageDataGroup.IkuseiCard:
                return GetIkuseiCardDic(key);
            case LanguageDataGroup.IkuseiPresent:
                return GetIkuseiPresentDic(key);
            case LanguageDataGroup.IkuseiEquip:
                return GetIkuseiEquipDic(key);
        }
        return "";
    }
    
    public string GetCharacterName(string engName)
    {
        return CharaNameDic[engName][CurrentUseLanguage];
    }
    public string GetCharacterNameShort(string engName)
    {
        return CharaNameShortDic[engName][CurrentUseLanguage];
    }
    public string GetCharacterInfo(string engName)
    {
        // The sheet stores line breaks as the two characters backslash and n. This Replace turns
        // them into real newlines, as the other info getters below also do.
        return CharaInfoDic[engName][CurrentUseLanguage].Replace(@"\n", "\n") ;
    }
    public string GetBattleMessage(string engName)
    {
        return BattleDic[engName][CurrentUseLanguage];
    }
    public string GetBattleBadStatus(string engName)
    {
        return BadstatusDic[engName][CurrentUseLanguage];
    }
    
    public string GetSkillName(string engName)
    {
        return SkillNameDic[engName][CurrentUseLanguage];
    }
    public string GetSkillInfo(string engName)
    {
        return SkillInfoDic[engName][CurrentUseLanguage].Replace(@"\n", "\n") ;
    }
    public string GetStatus(string engName)
    {
        return StatusDic[engName][CurrentUseLanguage] ;
    }
    public string GetCharaSerif(string engName, DraIkuseiEnums.CardRarity cardRarity)
    {
        // The rarity's numeric value indexes this suffix array, so rarity value 1 looks up engName
        // + "_R". Values above 3 throw IndexOutOfRangeException.
        string[] rarityNameList = { "_N", "_R", "_S", "U" };
        engName += rarityNameList[(int)cardRarity];
        return CharaSerifDic[engName][CurrentUseLanguage];
    }
    
    public string GetIkuseiAllDic(string engName)
    {
        return IkuseiAllDic[engName][CurrentUseLanguage].Replace(@"\n", "\n") ;
    }
    
    public string GetIkuseiCardDic(string engName)
    {
        return IkuseiCardDic[engName][CurrentUseLanguage].Replace(@"\n", "\n") ;
    }
    
    public string GetIkuseiPresentDic(string engName)
    {
        return IkuseiPresentDic[engName][CurrentUseLanguage] ;
    }
    
     public string GetIkuseiEquipDic(string engName)
    {
        return IkuseiEquipDic[engName][CurrentUseLanguage] ;
    }

    //get data from google sheet
     public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }
    
    //------------------------------------ Download

    public override void DataProcess(string data)
    {
        string[] datas = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);
        
        // The list position decides which dictionary each downloaded segment fills. Segment 0
        // fills CharaNameDic, segment 1 fills CharaNameShortDic, and so on. Reordering these Adds
        // changes which table gets which text.
        List<Dictionary<string, Dictionary<LanguageKey, string>>> markedText = new List<Dictionary<string, Dictionary<LanguageKey, string>>>();
        markedText.Add(CharaNameDic);
        markedText.Add(CharaNameShortDic);
        markedText.Add(CharaInfoDic);
        markedText.Add(BattleDic);
        markedText.Add(BadstatusDic);
        markedText.Add(SkillNameDic);
        markedText.Add(SkillInfoDic);
        markedText.Add(StatusDic);
        markedText.Add(CharaSerifDic);
        markedText.Add(IkuseiAllDic);
        markedText.Add(IkuseiCardDic);
        markedText.Add(IkuseiPresentDic);
        markedText.Add(IkuseiEquipDic);

        foreach (var item in datas)
        {
            // The head of the list is used and then removed, so the next segment goes to the next
            // dictionary. More than thirteen segments would throw on markedText[0].
            setUpCommonTextData(item, markedText[0]);    
            markedText.RemoveAt(0);
            
            downloadIndex += 1;
        }
    }
    
    
    private void setUpCommonTextData(string data, Dictionary<string, Dictionary<LanguageKey, string>> dic)
    {
        // The first line is a header. Every other line needs at least seven comma-separated
        // columns: the key, then one column for each LanguageKey value 0 to 5.
        var array = data.Split('\n');
        //ignore first line
        for (int i = 1; i < array.Length; i++)
        {
            var item = array[i].Split(',');

            for (int j = 0; j < 6; j++)
            {
                // The first language column creates the key's inner dictionary and later columns
                // add to it. A key repeated on another line throws, because that language is
                // already present.
                if (dic.ContainsKey(item[0]))
                {
                    dic[item[0]].Add((LanguageKey) j, item[j + 1]);    
                }
                else
                {
                    Dictionary<LanguageKey, string> itemDic = new Dictionary<LanguageKey, string>();
                    itemDic.Add((LanguageKey) j, item[j + 1]);
                    dic.Add(item[0], itemDic);   
                }
            }
        }
    }
}
