/*
 * Builds and serves a cache of character data keyed by id. Awake fills it from
 * CharacterDataManager's character list, looking up each texture by sprite id, and
 * GetCharacterDataByKey falls back to the first cached entry for unknown ids, while
 * AddNewCharacterData adds only ids not yet present.
 */
using DraIkuseiEnums;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharacterSelecter : MonoBehaviour
{
    public static CharacterSelecter Instance;

    public List<CharacterData> characterDataList = new List<CharacterData>();
    public Dictionary<int, CharacterData> characterDataListCatch = new Dictionary<int, CharacterData>();

    public RuntimeAnimatorController CommonController;

    [System.Serializable]
    public class CharacterData
    {
        public int Id;
        public string Name;
        public Texture2D MainTexture;
        public RuntimeAnimatorController CharacterAnimator;
        public InclinationType PlayerType;
        public SpriteDictionaryTypes TextureType;
    }

    public void Awake()
    {
        Instance = this;

        List<CharacterGrothTable.CharacterList> allList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
        for (int i = 0; i < allList.Count; i++)
        {
            // Add throws on a repeated key, so each m_ID must be unique; the sprite id is
            // left-padded with zeros to three characters, e.g. 7 becomes 007, and every entry gets
            // the 4x4 sheet layout and no animator.
            characterDataListCatch.Add(allList[i].m_ID, new()
            {
                Id = allList[i].m_ID,
                Name = allList[i].Name,
                MainTexture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(allList[i].SpriteId.PadLeft(3, '0')),
                CharacterAnimator = null,
                PlayerType = allList[i].InclinationType,
                TextureType = SpriteDictionaryTypes.Sprite4_x_4,

            });
        }
    }

    public CharacterData GetCharacterDataByKey(int m_ID)
    {
        if (characterDataListCatch.ContainsKey(m_ID))
        {
            return characterDataListCatch[m_ID];
        }
        else
        {
            // Unknown ids get the first cached character rather than null.
            return characterDataListCatch[characterDataListCatch.Keys.First()];
        }
    }

    public void AddNewCharacterData(CharacterData data)
    {
        // An existing id keeps its entry; the new data is ignored.
        if (!characterDataListCatch.ContainsKey(data.Id))
        {
            characterDataListCatch.Add(data.Id, data);
        }
    }
}
