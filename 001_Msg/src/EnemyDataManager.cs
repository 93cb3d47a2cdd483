/*
 * Keeps three tables loaded from one sectioned download: regular enemies, ikusei enemies and
 * summons. It also keeps a sprite lookup built in Start. DataProcess sends sections 0 and 1
 * through CreateEnemyData and section 2 through SetUpSummonData. Each call replaces the matching
 * dictionary. The getters then pick, filter or sample these dictionaries. For challenge roles,
 * GetIkuseiEnemyByRoleId rewrites the stored ikusei entries from the current user and challenge
 * NPC data before returning them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class EnemyDataManager : DataConvertBase<EnemyDataManager>
{
    public bool useLog;

    protected const string dataLink = "YOUR_ENEMY_SHEET_ID";

    public int downloadIndex = 0;

    //Enemy
    Dictionary<int, EnemyTable.EnemyList> enemyDictionary = new Dictionary<int, EnemyTable.EnemyList>();

    //Ikusei Enemy
    Dictionary<int, EnemyTable.EnemyList> ikuseiEnemyDictionary = new Dictionary<int, EnemyTable.EnemyList>();

    //Summon
    Dictionary<int, EnemyTable.SummonList> summonDictionary = new Dictionary<int, EnemyTable.SummonList>();

    [SerializeField]
    public Sprite[] EnemySprites;
    /// <summary>
    /// Maps the text after the last underscore of each sprite's name to the sprite; it is filled in
    /// Start.
    /// </summary>
    private Dictionary<string, Sprite> enemySpriteCatch = new Dictionary<string, Sprite>();

    /// <summary>
    /// For the three challenge roles, this changes the shared dictionary entries in place, so every
    /// later caller sees the rewritten stats, name and sprite. Other roles are only filtered.
    /// </summary>
    public List<EnemyTable.EnemyList> GetIkuseiEnemyByRoleId(DraIkuseiEnums.EnemyRole roleId)
    {
        if(roleId == DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_INT
            || roleId == DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_SPORT
            || roleId == DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_VARIETY
            )
        {
            var challengeIkuseiEnemyList = ikuseiEnemyDictionary.Values.Where(item => item.m_role == roleId).ToList();
            foreach (var item in challengeIkuseiEnemyList)
            {
                // HP is copied as is; every other stat is one below the player's base value. For
                // example, a base strength of 10 gives the challenger 9.
                item.property.m_hp = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_hp;
                item.property.m_str = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_str - 1;
                item.property.m_vit = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_vit - 1;
                item.property.m_int = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_int - 1;
                item.property.m_end = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_end - 1;
                item.property.m_agi = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_agi - 1;
                item.property.m_lck = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.m_lck - 1;

                // The challenger's display name and sprite id come from the current challenge card
                // NPC; SpriteId must be numeric or int.Parse throws.
                CharacterGrothTable.CharacterList npcData = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(DRAGameMaster.Instance.mapLoader.ChallengeCardNPC.NPCid);
                item.name = npcData.NameShort;
                item.spriteID = int.Parse(npcData.SpriteId);
            }
        }


        // Filters again after the changes and returns a new list holding the same entry objects.
        return ikuseiEnemyDictionary.Values.Where(item => item.m_role == roleId).ToList();
    }

    public List<EnemyTable.EnemyList> GetRandomEmenysWithAmount(int amount, bool isIkuseiEnemy)
    {
        List<EnemyTable.EnemyList> enemylist = new List<EnemyTable.EnemyList>();
        List<EnemyTable.EnemyList> allEnemy = new List<EnemyTable.EnemyList>();
        if (isIkuseiEnemy)
        {
            allEnemy = ikuseiEnemyDictionary.Values.ToList();
        }
        else
        {
            allEnemy = enemyDictionary.Values.ToList();
        }

        // Samples with replacement, so one enemy can appear several times. Random.Range with
        // integers excludes the upper bound, and the pool must be non-empty when amount is above
        // 0.
        for (int i = 0; i < amount; i++)
        {
            int rnd = UnityEngine.Random.Range(0, allEnemy.Count);
            enemylist.Add(allEnemy[rnd]);
        }

        return enemylist;
    }

    public List<EnemyTable.SummonList> GetSummonListsByIds(List<int> dataIds)
    {
        List<EnemyTable.SummonList> summonList = new List<EnemyTable.SummonList>();

        // Keeps the input order, skips the -1 marker and any unknown id, and adds a repeated id
        // once for each time it appears.
        for (int i = 0; i < dataIds.Count; i++)
        {
            if (dataIds[i] != -1)
            {
                if (summonDictionary.ContainsKey(dataIds[i]))
                {
                    summonList.Add(summonDictionary[dataIds[i]]);
                }
            }
        }

        return summonList;
    }

    public void Start()
    {
        for (int i = 0; i < EnemySprites.Length; i++)
        {
            // For a sprite named "enemy_012", the key is "012"; two sprites that end in the same
            // suffix make Add throw.
            enemySpriteCatch.Add(EnemySprites[i].name.Split('_').Last(), EnemySprites[i]);
        }
    }

    public Sprite GetEnemySpriteBySpriteId(string spriteId)
    {
        // The match is an exact string match, so "12" won't find a sprite whose key is "012".
        if (enemySpriteCatch.ContainsKey(spriteId))
        {
            return enemySpriteCatch[spriteId];
        }
        else
        {
            return null;
        }
    }

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        // 使うのはデータ群だけ
        var allData = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

        // Advances downloadIndex together with i, so section 0 gives regular enemies, 1 gives
        // ikusei enemies and 2 gives summons, as long as the counter started at 0.
        for (int i = 0; i < allData.Length; ++downloadIndex, ++i)
        {
            var item = allData[i];
            switch (downloadIndex)
            {
                case 0:
                    {
                        enemyDictionary = CreateEnemyData(item);
                        break;
                    }

                case 1:
                    {
                        ikuseiEnemyDictionary = CreateEnemyData(item);
                        break;
                    }

                case 2:
                    {
                        summonDictionary = SetUpSummonData(item);
                        break;
                    }

                default:
                    {
                        Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
                        break;
                    }
            }
        }
    }

    private Dictionary<int, EnemyTable.EnemyList> CreateEnemyData(string data)
    {
        var lines = data.Split('\n');
        Dictionary<int, EnemyTable.EnemyList> dic = new Dictionary<int, EnemyTable.EnemyList>();

        // Skips two header rows; every later row must have at least 53 columns, because column 52
        // is read.
        for (int i = 2; i < lines.Length; ++i)
        {
            var lineInfo = lines[i].Split(',');

            var id = int.Parse(lineInfo[0]);
            var Name = lineInfo[1];
            var memo = lineInfo[2];
            var role = (DraIkuseiEnums.EnemyRole)int.Parse(lineInfo[3].Trim());

            // parameterary
            List<int> m_parameter = new List<int>();
            {
                // Columns 4 to 12 give nine parameters; a blank or non-numeric cell becomes 0 here
                // instead of throwing.
                for (int j = 4; j < 13; j++)
                {
                    int value = 0;
                    int.TryParse(lineInfo[j], out value);
                    m_parameter.Add(value);
                }
            }

            // resistances
            var attribute_resistances = GetFloatSeriesInfo(13, lineInfo, 1, 4);
            // Attribute resistances come from columns 13 to 16 and status resistances from columns
            // 17 to 24, each parsed as an invariant-culture float.
            var status_resistances = GetFloatSeriesInfo(17, lineInfo, 1, 8);

            // skills
            var skills = GetEnumSeriesInfo<DraIkuseiEnums.SkillId>(25, lineInfo, 2, 4);

            var exp = int.Parse(lineInfo[33]);
            var fallenG = int.Parse(lineInfo[34]);

            Dictionary<int, int> elementDictionary = new Dictionary<int, int>();
            {
                // Reads groups of three columns from 35: the element id at j and the rate at j+2,
                // skipping j+1. It stops at the first blank id, so it takes at most five pairs,
                // from 35 to 47.
                for (int j = 35; j < 50; j += 3)
                {
                    if (lineInfo[j] == "") break;

                    elementDictionary.Add(int.Parse(lineInfo[j]), int.Parse(lineInfo[j + 2]));
                }
            }

            // The sprite id comes from column 51; column 50 is not read.
            int spriteId = int.Parse(lineInfo[51]);

            List<int> summonIds = new List<int>();
            // A blank summon cell stores [-1], which GetSummonListsByIds later skips; "4/9" gives
            // [4, 9].
            if (lineInfo[52].Length > 0)
            {
                if (lineInfo[52].Contains('/'))
                {
                    summonIds = lineInfo[52].Split('/').Select(item => int.Parse(item)).ToList(); 
                }
                else
                {
                    summonIds.Add(int.Parse(lineInfo[52].Trim()));
                }
            }
            else
            {
                summonIds.Add(-1);
            }

            var enemyData = new EnemyTable.EnemyList {
                m_ID = id,
                name = Name,
                memo = memo,
                m_role = role,
                m_Skills = skills,
                Exp = exp,
                FallenG = fallenG,
                ElementFallenRateDictionary = elementDictionary,
                spriteID = spriteId,
                summonIds = summonIds,
            };

            // Parameters and both resistance sets are applied after the object is built, and the
            // entry is then stored by id.
            enemyData.SetParameter(m_parameter);
            EnemyTable.SetAttributeResistance(attribute_resistances, ref enemyData.m_Attribute_Resistance);
            EnemyTable.SetEffectStatusResistance(status_resistances, ref enemyData.m_Effect_Status_Resistance);
            dic.Add(id, enemyData);
        }

        return dic;
    }

    public List<EnemyTable.EnemyList> GetEnemyDictionary()
    {
        return enemyDictionary.Values.ToList();
    }

    public bool IsEnemyExist(int id)
    {
        if (enemyDictionary.ContainsKey(id))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public EnemyTable.EnemyList GetEnemyByAnyID(int id)
    {
        // Ids of 1000 and up go to the ikusei table and lower ids to the regular one: 1005 goes to
        // ikusei, 999 to regular. Both paths return null for an unknown id.
        if(id >= 1000)
        {
            return GetIkuseienemyByID(id);
        }
        else
        {
            return GetEnemyByID(id);
        }
    }

    public EnemyTable.EnemyList GetEnemyByID(int id)
    {
        if (enemyDictionary.ContainsKey(id))
        {
            return enemyDictionary[id];
        }
        else
        {
            Debug.Log($"知らない育成敵人：{id}");
            return null;
        }
    }

    public Dictionary<int, EnemyTable.SummonList> SetUpSummonData(string data)
    {
        var lines = data.Split('\n');
        Dictionary<int, EnemyTable.SummonList> dic = new Dictionary<int, EnemyTable.SummonList>();

        // Skips one header row; blank in-game and out-game monster ids become -1, and a blank
        // probability becomes 0.
        for (int i = 1; i < lines.Length; ++i)
        {            
            var lineInfo = lines[i].Split(',');
            var id = int.Parse(lineInfo[0]);
            // For a repeated id, the first row wins; the log shows the row index i, not the id,
            // and the monster name.
            if (!dic.ContainsKey(id))
            { 
                dic.Add(id, new EnemyTable.SummonList
                {
                    Id = id,

                    InGame_MonsterId = (lineInfo[1].Length > 0 ? int.Parse(lineInfo[1]) : -1),

                    OutGame_MonsterId = (lineInfo[2].Length > 0 ? int.Parse(lineInfo[2]) : -1),

                    monster_name = lineInfo[3],

                    probability = (lineInfo[4].Length > 0 ? float.Parse(lineInfo[4], System.Globalization.CultureInfo.InvariantCulture) : 0),
                });
            }
            else
            {
                Debug.LogError("SAME KEY AT SummonData Key:" + i + " Monster Nanme:" + lineInfo[3]);
            }
        }
        return dic;
    }

    public List<EnemyTable.EnemyList> GetIkuseiEnemyLists()
    {
        return ikuseiEnemyDictionary.Values.ToList();
    }

    public EnemyTable.EnemyList GetIkuseienemyByID(int id)
    {
        if (ikuseiEnemyDictionary.ContainsKey(id))
        {
            return ikuseiEnemyDictionary[id];
        }
        else
        {
            Debug.Log($"知らない育成敵人：{id}");
            return null;
        }
    }

    private DraIkuseiEnums.EnemyRole TransToGetEnemyRole(string info)
    {
        int tmp = 0;
        // Non-numeric text gives the UNKNOWN role; numeric text is cast even if no matching enum
        // member exists.
        if (int.TryParse(info, out tmp))
        {
            return (DraIkuseiEnums.EnemyRole)tmp;
        }
        return DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_UNKNOWN;
    }

    public List<float> GetFloatSeriesInfo(int startIndex, string[] lineInfo, int offset, int count)
    {
        List<float> informationList = new List<float>();
        // Reads the columns startIndex, startIndex+offset and so on while i < count: (13, 1, 4)
        // reads 13 to 16. A blank cell makes float.Parse throw.
        for(int i = 0; i < count; i += offset)
        {
            informationList.Add(float.Parse(lineInfo[startIndex + i], System.Globalization.CultureInfo.InvariantCulture));
        }

        return informationList;
    }

    public List<T> GetEnumSeriesInfo<T>(int startIndex, string[] lineInfo, int offset, int count)
    {
        List<T> informationList = new List<T>();
        // Here offset is the step and count is the column span: (25, 2, 4) reads only columns 25
        // and 27. A blank cell ends the list early, and text that names no enum member makes
        // Enum.Parse throw.
        for (int i = 0; i < count; i += offset)
        {
            int index = startIndex + i;
            if (lineInfo[index] == "") return informationList;
            var enumObj = (T)Enum.Parse(typeof(T), lineInfo[index]);
            informationList.Add(enumObj);
        }

        return informationList;
    }
}
