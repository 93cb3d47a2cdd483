/*
 * Defines a character entry, a compact save record and a per-level growth stat row. A
 * CharacterList saves only its ID and card rarity as JSON through SaveCharacterPack. Loading
 * parses that JSON, fetches the full entry by ID from CharacterDataManager, copies it in, and then
 * restores the saved rarity. GrothTable only holds stat values and can log them.
 */
using UnityEngine;

public class CharacterGrothTable
{
	public class CharacterList
	{
		public int m_ID;

		public string Name;

		public string NameShort;

		public DraIkuseiEnums.InclinationType InclinationType;

		public DraIkuseiEnums.GrowType growType;

		public string GiveCard;

		public DraIkuseiEnums.ProductTag Tag;

		//ScriptableObjectに保存されているカードのスプライトIDを記入してください。
		public string SpriteId;

		//↓ロード時にセットする必要があるのでHideInspector
		[HideInInspector]
		public DraIkuseiEnums.CardRarity CardRarity;

		/// <summary>
		/// Defaults mark an empty entry: ID -1, blank strings and None-type enums, with rarity at
		/// IKUSEI_CARD_RARITY_COUNTER until a load or SetCardRare replaces it.
		/// </summary>
		public CharacterList()
		{
			m_ID = -1;
			Name = "";
			NameShort = "";
			InclinationType = DraIkuseiEnums.InclinationType.None;
			growType = DraIkuseiEnums.GrowType.GROW_TYPE_NONE;
			GiveCard = "";
			Tag = DraIkuseiEnums.ProductTag.None;
			SpriteId = "";
			CardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_COUNTER;
		}

		/// <summary>
		/// Copies every field except CardRarity, so a rarity set earlier stays in place.
		/// </summary>
		public void Set(CharacterList newData)
		{
			m_ID = newData.m_ID;
			Name = newData.Name;
			NameShort = newData.NameShort;
			InclinationType = newData.InclinationType;
			growType = newData.growType;
			GiveCard = newData.GiveCard;
			Tag = newData.Tag;
			SpriteId = newData.SpriteId;
		}

		public void SetCardRare(DraIkuseiEnums.CardRarity cardRarity)
		{
			CardRarity = cardRarity;
		}

		public DraIkuseiEnums.CardRarity GetCardRarity()
		{
			return CardRarity;
		}

		public string CreateSaveData()
		{
			SaveCharacterPack saveCharacterPack = new SaveCharacterPack();
			// Only ID and rarity go into the JSON; all other fields are rebuilt from the data
			// manager on load.
			return saveCharacterPack.SetToJson(m_ID, CardRarity);
		}

		public void LoadData(string data)
		{
			SaveCharacterPack saveCharacterPack = JsonUtility.FromJson<SaveCharacterPack>(data);
			// Set leaves CardRarity untouched, so the rarity from the save, not the manager's
			// entry, is what this object ends up with.
			Set(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(saveCharacterPack.m_ID));
			SetCardRare(saveCharacterPack.m_cardRarity);
		}

		public void ShowData()
		{
			Debug.Log($"|CharacterList| ID:{m_ID} [Name:{Name}] [NameShort:{NameShort}] [InclinationType:{InclinationType}] [growType:{growType}] [GiveCard:{GiveCard}] [Tag:{Tag}]\n");
		}
	}

	public class SaveCharacterPack
	{
		public int m_ID;

		public DraIkuseiEnums.CardRarity m_cardRarity;

		public string SetToJson(int id, DraIkuseiEnums.CardRarity cardRarity)
		{
			m_ID = id;
			m_cardRarity = cardRarity;
			return JsonUtility.ToJson(this);
		}
	}

	public class GrothTable
	{
		public DraIkuseiEnums.GrowType tableType;

		public int eLv;

		public int eHp;

		public int eCp;

		public int eCpRecover;

		public int eStr;

		public int eVit;

		public int eInt;

		public int eEnd;

		public int eAgi;

		public int eLck;

		public void ShowData()
		{
			Debug.Log($"|GrothTable| Lv:{eLv} tableType:{tableType} [eHp:{eHp}] [eCp:{eCp}] [eStr:{eStr}] [eVit:{eVit}] [eInt:{eInt}] [eEnd:{eEnd}] [eAgi:{eAgi}] [eLck:{eLck}]\n");
		}
	}
}
