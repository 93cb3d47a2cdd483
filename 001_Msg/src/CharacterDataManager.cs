/*
 * Loads character, growth-table and NPC data from downloaded sheet text and caches character art
 * for lookup by ID. SetupCatch turns the inspector-assigned texture and sprite arrays into
 * dictionaries keyed by parts of each asset name. LoadData runs the download coroutine, and
 * DataProcess then splits the result into segments and sends each one to a parser chosen by the
 * running downloadIndex. The parsers fill the private dictionaries that the public Get methods
 * read. The getters only return useful data after both SetupCatch and DataProcess have filled
 * these stores.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterDataManager : DataConvertBase<CharacterDataManager>
{
    /// <summary>
    /// When true, every parsed character and growth row calls its ShowData as it is stored.
    /// </summary>
    public bool useLog ;
    protected const string dataLink = "YOUR_SHEET_ID";

    //----------------------- for DotTexture

    private Dictionary<string, Texture2D> dotCatch = new Dictionary<string, Texture2D>();

    /// <summary>
    /// Character thumbnails grouped by rarity, keyed by the sprite name after "CardThumbnail" and
    /// its leading rarity letter are removed.
    /// </summary>
    private Dictionary<DraIkuseiEnums.CardRarity, Dictionary<string, Sprite>> characterSpriteCatch = new();
    private Dictionary<string, Sprite> bustupCatch = new Dictionary<string, Sprite>();
    private Dictionary<string, Sprite> characterCardCatch = new Dictionary<string, Sprite>();
    //----------------------- for DotTexture
     
    //----------------------- Download 
    public int downloadIndex = 0;
    //----------------------- Download
    //
    public Texture2D[] AllDotTextures = null;
    //----------------------- for DotTexture
    //
     //----------------------- for AssetSprite
     public Sprite[] AllCharacterSprite = null;
     //----------------------- for AssetSprite
     
     //----------------------- for Bust-up
     public Sprite[] AllBustupSprite = null;
     //----------------------- for Bust-up
     
      //----------------------- for CharacterCard
      public Sprite[] AllCharacterCardSpriteSprite = null;
      //----------------------- for CharacterCard
    private Dictionary<int, CharacterGrothTable.CharacterList> CharacterListDictionary =
        new Dictionary<int, CharacterGrothTable.CharacterList>();
    /// <summary>
    /// Outer key is the grow type taken from a column block's position, inner key is the level from
    /// the row's first column.
    /// </summary>
    private Dictionary<DraIkuseiEnums.GrowType, Dictionary<int, CharacterGrothTable.GrothTable>> GrowthTableDataDictionary =
        new Dictionary<DraIkuseiEnums.GrowType, Dictionary<int, CharacterGrothTable.GrothTable>>();
    /// <summary>
    /// Keyed by NPC id, then by rarity. Each NPC row always stores all four rarities 0 to 3.
    /// </summary>
    private Dictionary<int, Dictionary<DraIkuseiEnums.CardRarity, IkuseiNPCList.NPCList>>  NPCListDataDictionary =
        new Dictionary<int, Dictionary<DraIkuseiEnums.CardRarity, IkuseiNPCList.NPCList>>();
    /// <summary>
    /// Holds the same NPCList objects as NPCListDataDictionary, grouped by rarity in row order.
    /// </summary>
    private Dictionary<DraIkuseiEnums.CardRarity, List<IkuseiNPCList.NPCList>>  NPCListDataDictionaryByRarity =
        new Dictionary<DraIkuseiEnums.CardRarity, List<IkuseiNPCList.NPCList>>();

    /// <summary>
    /// Builds the caches once. Calling SetupCatch again throws, because Dictionary.Add rejects the
    /// keys that are already present.
    /// </summary>
    void Start()
    {
        SetupCatch();
    }

    public void SetupCatch()
    {
        // The key is the text after the last underscore, so a texture named "Dot_012" is stored
        // under "012". Two assets that share that suffix make Add throw.
        for (int i = 0; i < AllDotTextures.Length; i++)
        {
            dotCatch.Add(AllDotTextures[i].name.Split('_').Last(), AllDotTextures[i]);
        }
        
         for (int i = 0; i < AllBustupSprite.Length; i++)
         {
             bustupCatch.Add(AllBustupSprite[i].name.Split('_').Last(), AllBustupSprite[i]);
         }

         for (int i = 0; i < AllCharacterSprite.Length; i++)
         {
             // The first character that remains picks the rarity and the rest becomes the key. For
             // example, "RCardThumbnail005" becomes "R005", which gives rarity R and key "005". An
             // empty remainder throws on name[0].
             var name = AllCharacterSprite[i].name.Replace("CardThumbnail", "");
             // This default is kept for 'T' and for any letter not listed below, so those sprites
             // are stored under rarity N.
             var cardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N;
             switch ( name [0])
             {
                 case 'R':
                     cardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_R;
                     break;
                 case 'N':
                     cardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N;
                     break;
                 case 'S':
                     cardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_S;
                     break;
                 case 'U':
                     cardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_U;
                     break;
                 case 'T':
                     break;
             }
             // The rarity's inner dictionary is created on its first sprite. A repeated key within
             // one rarity throws.
             if (!characterSpriteCatch.ContainsKey(cardRarity))
             {
                 Dictionary<string, Sprite>  cardDictionary = new Dictionary<string, Sprite>();
                 cardDictionary.Add(name.Substring(1), AllCharacterSprite[i]);
                 characterSpriteCatch.Add(cardRarity, cardDictionary);
             }
             else
             {
                 characterSpriteCatch[cardRarity].Add(name.Substring(1), AllCharacterSprite[i]);
             }
         }

         for (int i = 0; i < AllCharacterCardSpriteSprite.Length; i++)
         {
             // Unlike the other caches, card sprites are keyed by their full asset name.
             characterCardCatch.Add(AllCharacterCardSpriteSprite[i].name, AllCharacterCardSpriteSprite[i]);
         }
    }
    
   //getcharacter
   public List<CharacterGrothTable.CharacterList> GetCharacterListDictionary()
    {
        // Returns a new list on each call, in the dictionary's enumeration order.
        return CharacterListDictionary.Values.ToList();
    }
    
    public List<CharacterGrothTable.CharacterList> GetCharacterListByTitle(DraIkuseiEnums.ProductTag tag)
    {
        return CharacterListDictionary.Values.ToList().FindAll(item => item.Tag == tag);
    }
    
    /// <summary>
    /// An unknown id does not throw. It logs a warning and falls back to the first character the
    /// dictionary enumerates. That fallback throws InvalidOperationException when no character data
    /// has been loaded.
    /// </summary>
    public CharacterGrothTable.CharacterList GetCharacterById(int id)
    {
        if (CharacterListDictionary.ContainsKey(id))
        {
            return CharacterListDictionary[id];
        }
        else
        {
            Debug.LogWarning("Debug　キャラ存在していないから、データ中に一番目のキャラを返す");
            return CharacterListDictionary[CharacterListDictionary.Keys.First()];
        }
    }
    
    public CharacterGrothTable.CharacterList GetCharacterBySpriteId(string spriteId)
    {
        // If several characters share a sprite id, the first one enumerated wins. A missing sprite
        // id uses the same first-character fallback as GetCharacterById.
        var list = CharacterListDictionary.Values.Where(i => i.SpriteId == spriteId);
        if (list.Count() > 0)
        {
            return list.ElementAt(0);
        }
        else
        {
            Debug.LogWarning("Debug　キャラ存在していないから、データ中に一番目のキャラを返す");
            return CharacterListDictionary[CharacterListDictionary.Keys.First()];
        }
    }
    /// <summary>
    /// Throws KeyNotFoundException if no growth rows were parsed for this grow type.
    /// </summary>
    public  Dictionary<int, CharacterGrothTable.GrothTable> GetGrowthTableByGrowType(DraIkuseiEnums.GrowType tag)
    {
        return GrowthTableDataDictionary[tag];
    }
    
    /// <summary>
    /// Returns the cached list itself, so a caller that changes it also changes what later calls
    /// see. A rarity with no rows throws KeyNotFoundException.
    /// </summary>
    public List<IkuseiNPCList.NPCList>  GetNPCListByCardRarity(DraIkuseiEnums.CardRarity cardRarity)
    {
        return NPCListDataDictionaryByRarity[cardRarity];
    }
    //------------------------------------ for DotTexture
    public Texture2D GetDotTextureById(string id)
    {
        return dotCatch.ContainsKey(id) ? dotCatch[id] : null;
    }
    //------------------------------------ for DotTexture
    //------------------------------------ for Bust-up
    public Sprite GetBustupSpriteById(string id)
    {
        return bustupCatch.ContainsKey(id) ? bustupCatch[id] : null;
    }

    public Sprite GetCharacterByRareAndId(DraIkuseiEnums.CardRarity rare, string id)
    {
        // Returns null instead of throwing when either the rarity or the id is missing.
        if (characterSpriteCatch.ContainsKey(rare) && characterSpriteCatch[rare].ContainsKey(id))
            return characterSpriteCatch[rare][id];
        else
            return null;
    }
    //------------------------------------ for Bust-up
    
    //------------------------------------ Character Card
    public Sprite GetcharacterCardCatchById(string id)
    {
        return characterCardCatch.ContainsKey(id) ? characterCardCatch[id] : null;
    }

    //------------------------------------ Character Card
    
    //------------------------------------ Download 
    public override IEnumerator LoadData()
    {
        // Hands AfterDownload to DataDownloader.Downloader as the callback, which is how
        // DataProcess later receives the text.
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }
    
    //------------------------------------ Download

    public override void DataProcess(string data)
    {
        // Segments are separated by DataDownloader.DetachString and are handled in order: 0 is the
        // character list, 1 is the growth table and 2 is the NPC list.
        string[] datas = data.Split(new string[] {DataDownloader.DetachString }, StringSplitOptions.None);

        foreach (var item in datas)
        {
            // downloadIndex is a field that is never reset here. A second call therefore continues
            // past 2, and its segments only log a warning.
            switch (downloadIndex)    //change here after tab is changed
            {
                case 0:
                    setUpCharacterListData(item);
                    break;
                case 1:
                    setCharacterGrothTableData(item);
                    break;
                case 2:
                    setNPCListTableData(item);
                    break;
                default :
                    Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
                    break;
            }
            //-------------------------end of data processing
           downloadIndex += 1;
        }
    }
   

    private void setUpCharacterListData(string data)
    {
        // Each line is split on commas with no quote handling, so a comma inside a field moves
        // every later column. Column 6 is cast straight to ProductTag by its number.
        var array = data.Split('\n');
        //ignore first line
        for (int i = 1; i < array.Length; i++)
        {
            var item = array[i].Split(',');

            CharacterGrothTable.CharacterList characterListData = new CharacterGrothTable.CharacterList
            {
                m_ID = int.Parse(item[0]),
                Name = item[1],
                NameShort = item[2],
                InclinationType = GetInclinationTypeByString(item[3]),
                growType = GetGrowTypeByString(item[4]),
                GiveCard = item[5],
                Tag = (DraIkuseiEnums.ProductTag)int.Parse(item[6]),
                SpriteId = item[7],
            };
            
            if (useLog)
                characterListData.ShowData();
            
            // A repeated ID in the sheet makes Add throw and stops the rest of the segment.
            CharacterListDictionary.Add(characterListData.m_ID, characterListData);
            
        }
    }

    private void setCharacterGrothTableData(string data)
    {
        // The first three lines are headers. Each data row starts with the level in column 0,
        // followed by 10-column blocks, one per grow type.
        var array = data.Split('\n');
        //ignore first 3 lines
        int eLevel = 0;
        int cp = 0;
        int cpRecover = 0;
        for (int i = 3; i < array.Length; i++)
        {
            var item = array[i].Split(',');
            eLevel = int.Parse(item[0]);

            // For block start j, columns j+1 to j+9 hold HP, CP, CP recovery, Str, Vit, Int, End,
            // Agi and Luck. The grow type is (j/10)+1, so j = 10 gives grow type value 2. Each row
            // must hold whole blocks.
            for (int j = 0; j < item.Length ; j += 10)
            {
                if (item[j + 2].Length > 0)
                {
                    cp = int.Parse(item[j + 2]);
                }
                else
                {
                    // A blank CP cell is marked -1 and then replaced below by the same grow type's
                    // value at level eLevel-1. That earlier level must already be stored, or the
                    // lookup throws.
                    cp = -1;
                }
                
                if (item[j + 3].Length > 0)
                {
                    cpRecover = int.Parse(item[j + 3]);
                }
                else
                {
                    cpRecover = -1;
                }
                
                CharacterGrothTable.GrothTable grothTable = new CharacterGrothTable.GrothTable
                {
                    tableType = (DraIkuseiEnums.GrowType)((j/10) + 1),
                    eLv = eLevel,
                    eHp = int.Parse(item[j + 1]),
                    eCp = cp,
                    eCpRecover = cpRecover,
                    eStr = int.Parse(item[j + 4]),
                    eVit = int.Parse(item[j + 5]),
                    eInt = int.Parse(item[j + 6]),
                    eEnd = int.Parse(item[j + 7]),
                    eAgi = int.Parse(item[j + 8]),
                    eLck = int.Parse(item[j + 9])
                };

                // These copies happen before the new row is stored, so a run of blank cells
                // carries one value forward level by level.
                if (cp == -1)
                {
                    grothTable.eCp = GrowthTableDataDictionary[grothTable.tableType][eLevel-1].eCp;
                }
                if (cpRecover == -1)
                {
                    grothTable.eCpRecover = GrowthTableDataDictionary[grothTable.tableType][eLevel-1].eCpRecover;
                }

                if (GrowthTableDataDictionary.ContainsKey(grothTable.tableType))
                {
                    GrowthTableDataDictionary[grothTable.tableType].Add(grothTable.eLv, grothTable);
                }
                else
                {
                    Dictionary<int,CharacterGrothTable.GrothTable> newTable = new Dictionary<int,CharacterGrothTable.GrothTable>();
                    newTable.Add(grothTable.eLv, grothTable);
                    GrowthTableDataDictionary.Add(grothTable.tableType, newTable);
                }

                if (useLog)
                    grothTable.ShowData();
            }
        }
    }

    private void setNPCListTableData(string data)
    {
        // One line holds one NPC. Column 0 is the id, column 1 the name, columns 2-5 the card per
        // rarity, and then eight stats with four rarity columns each, starting at column 6.
        var array = data.Split('\n');
        //ignore first line
        for (int i = 1; i < array.Length; i++)
        {
            var item = array[i].Split(',');
            
            Dictionary<DraIkuseiEnums.CardRarity , IkuseiNPCList. NPCList> newTable = new ();
            int id = int.Parse(item[0]);
            // k is both the rarity value and the column offset. For example, k = 2 reads the card
            // from item[4], HP from item[8] and luck from item[36].
            for (int k = 0; k < 4; k++)
            {
                var rarity = (DraIkuseiEnums.CardRarity)k;
                CharacterPropertyBase.CharacterBaseProperty property = new();
                newTable.Add(rarity, new IkuseiNPCList.NPCList(
                    id,
                    item[1].TrimEnd(), //名前の末尾にあるCarriageReturn 0x0Dを削除する,
                    int.Parse(item[2 + k]), //カードのIdを決める
                    property.SetNpcGrow(
                        int.Parse(item[6 + k]), //HPの成長値
                        int.Parse(item[10 + k]),//CPの成長値
                        int.Parse(item[14 + k]),//CP回復量の成長値 
                        int.Parse(item[18 + k]),//力の成長値
                        int.Parse(item[22 + k]), //守備力の成長値
                        int.Parse(item[26 + k]),//智力の成長値
                        int.Parse(item[30 + k]),//機敏の成長値
                        int.Parse(item[34 + k])//運の成長値
                        )
                    ));
                
                if (!NPCListDataDictionaryByRarity.ContainsKey(rarity))
                {
                    NPCListDataDictionaryByRarity.Add(rarity, new List<IkuseiNPCList.NPCList>(){newTable[rarity]});
                }
                else
                {
                    NPCListDataDictionaryByRarity[rarity].Add(newTable[rarity]);
                }
                    
            }
            
            // A repeated NPC id throws here, but only after that row's entries have already been
            // added to the by-rarity lists.
            NPCListDataDictionary.Add(id, newTable);
        }
    }

    public IkuseiNPCList.NPCList GetNPCList(int id, DraIkuseiEnums.CardRarity rarity)
    {
        // Throws KeyNotFoundException for an unknown id. Every loaded id has all four rarities.
        return NPCListDataDictionary[id][rarity];
    }
    
    public DraIkuseiEnums.InclinationType GetInclinationTypeByString(string input)
    {
        // Matches trimmed Japanese labels from the sheet. Any other text, including an empty cell,
        // gives InclinationType.None.
        switch (input.Trim())
        {
            case "スポーツ": 
                return DraIkuseiEnums.InclinationType.Sports;
            case "インテリ":
                return DraIkuseiEnums.InclinationType.Intelligence;
            case "バラエティ":
                return DraIkuseiEnums.InclinationType.Variety;
        }
        return DraIkuseiEnums.InclinationType.None;
    }
     public DraIkuseiEnums.GrowType GetGrowTypeByString(string input)
    {
        // Compares the trimmed cell text with these exact labels, and any unmatched text gives
        // GROW_TYPE_NONE.
        switch (input.Trim())
        {
            case "腕力": 
                return DraIkuseiEnums.GrowType.GROW_TYPE_STRENGTH;
            case "体力":
                return DraIkuseiEnums.GrowType.GROW_TYPE_VITALITY;
            case "素早さ":
                return DraIkuseiEnums.GrowType.GROW_TYPE_AGILITY;
            case "知力":
                return DraIkuseiEnums.GrowType.GROW_TYPE_INTELLIGENCE;
            case "知力腕力":
                return DraIkuseiEnums.GrowType.GROW_TYPE_INT_STR;
            case "知力素早さ":
                return DraIkuseiEnums.GrowType.GROW_TYPE_INT_AGL;
            case "忍耐":
                return DraIkuseiEnums.GrowType.GROW_TYPE_ENDURANCE;
            case "バランス":
                return DraIkuseiEnums.GrowType.GROW_TYPE_BALANCE;
            case "幸運":
                return DraIkuseiEnums.GrowType.GROW_TYPE_LUCK;
        }
        return DraIkuseiEnums.GrowType.GROW_TYPE_NONE;
    }
}
