/*
 * Lazy singleton that keeps the result of the latest gallery search. Search stores the character's
 * short name and wraps each EventGalleryData found for that character's sprite id in a
 * CharacterEventGalleryData. Each of these splits its script number on underscores, reads the
 * fields after the first as sprite ids, and resolves each one to a display entry with a name and N
 * rarity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventGalleryManager
{
    private  static EventGalleryManager _instance;
    public string searchCharacterName { get; private set; }
    public List<CharacterEventGalleryData> SearchedData { get; private set; }

    public static EventGalleryManager Instance
    {
        get
        {
            // The instance is created on first access. The private constructor keeps it the only
            // instance.
            if (_instance == null)
            {
                _instance = new EventGalleryManager();
            }

            return _instance;
        }
    }

    private EventGalleryManager()
    {
    }

    public void Search(CharacterGrothTable.CharacterList searchData)
    {
        searchCharacterName = searchData.NameShort;
        // Both properties are replaced on every call, so readers see only the most recent search.
        SearchedData = GetSearchedList(searchData);
    }

    private List<CharacterEventGalleryData> GetSearchedList(CharacterGrothTable.CharacterList data)
    {
        List<EventGalleryData> equipHuman = EventGarellyDataManager.Instance.GetCharacterEvenetGalleryDataBySpriteID(data.SpriteId);
        var tmpList = new List<CharacterEventGalleryData>();
        for (int i = 0; i < equipHuman.Count; i++)
        {
            var singleEventCharacter = new CharacterEventGalleryData();
            singleEventCharacter.SetData(equipHuman[i]);
            tmpList.Add(singleEventCharacter);
            // Logs each event record found while the list is built.
            Debug.Log("Script Number : " + equipHuman[i]);
        }

        return tmpList;
    }


    private GallerySingleCharacterData GetSingleData(CharacterGrothTable.CharacterList data)
    {
        var rareValue = UnityEngine.Random.Range(0, 3);
        var rare = (DraIkuseiEnums.CardRarity)rareValue;
        return new GallerySingleCharacterData(CommonTextManager.Instance.GetCharacterNameShort(data.Name), data.SpriteId, rare);
    }
}

public class GallerySingleCharacterData
{
    public string Name;
    public string SpriteID;
    public DraIkuseiEnums.CardRarity Rare;

    public GallerySingleCharacterData(string name, string spriteId, DraIkuseiEnums.CardRarity rare)
    {
        Name = name;
        SpriteID = spriteId;
        Rare = rare;
    }
}

public class CharacterEventGalleryData
{
    public List<GallerySingleCharacterData> characters;
    public string scriptNumber;
    public string GalleryShowUpString;

    public void SetData(EventGalleryData eventGalleryData)
    {
        scriptNumber = eventGalleryData.ScriptNumber;
        characters = new List<GallerySingleCharacterData>();
        // Given "ev_012_5", the first field is skipped and the ids "12" and "5" are looked up.
        // Parsing and re-formatting strips leading zeros. A non-numeric field throws
        // FormatException.
        var strChracterSpriteId = scriptNumber.Split('_');
        GalleryShowUpString = eventGalleryData.EventName;
        for (int i = 1; i < strChracterSpriteId.Length; i++)
        {
            var spriteId = Int32.Parse(strChracterSpriteId[i]).ToString();
            var characterTable = CharacterDataManager.Instance.GetCharacterBySpriteId(spriteId);
            characters.Add(GetSingleData(characterTable));
        }
    }

    private GallerySingleCharacterData GetSingleData(CharacterGrothTable.CharacterList data)
    {
        // Characters in gallery entries always get the N rarity.
        var rare = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N;
        return new GallerySingleCharacterData(CommonTextManager.Instance.GetCharacterNameShort(data.Name), data.SpriteId, rare);
    }
}
