/*
 * Enemy definitions as table rows, plus helpers that fill them from flat lists. SetParameter
 * places the nine base stats by position, and the two static helpers turn float lists into the
 * resistance dictionaries. GetBattleUiData then builds a BattleUiEnemyData from a filled entry. It
 * resolves each skill ID through SkillDataManager and, for EnemyList, the sprite through the enemy
 * or character data manager. SummonList is a plain row with no behaviour here.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyTable
{
    public class EnemyList
	{
		//モンスターID
		public int m_ID;
		//モンスター名
		public string name; 
		///メモ
		public string memo; 
		//モンスターの役割(enum)
		public DraIkuseiEnums.EnemyRole m_role; 

		//属性による耐性{属性、影響度}
		public Dictionary<DraIkuseiEnums.SkillAttribute, float> m_Attribute_Resistance = new Dictionary<DraIkuseiEnums.SkillAttribute, float>(); 
		
		//状態異常に対する影響度{状態異常、影響度}
		public Dictionary<DraIkuseiEnums.StatusEffectKind, float> m_Effect_Status_Resistance = new Dictionary<DraIkuseiEnums.StatusEffectKind, float>();
		
		//使用する技
		public List<DraIkuseiEnums.SkillId> m_Skills = new List<DraIkuseiEnums.SkillId>();
		
		//経験値
		public int Exp;
		//ゴールド
		public int FallenG;
		//元素ごとの落下率
		public Dictionary<int,int> ElementFallenRateDictionary = new Dictionary<int,int>();
        //使用グラフィックID
        public int spriteID;
		//召喚リストID
		public List<int> summonIds;
		
		public CharacterPropertyBase.CharacterBaseProperty property;
		/// <summary>
		/// Reads param by position: hp, cp, cpRecover, str, vit, int, end, agi, lck. The list needs
		/// at least nine entries; extra ones are ignored and fewer throw
		/// ArgumentOutOfRangeException. Each call builds a new property object, and until the first
		/// call property is null, so GetBattleUiData would pass null as newProperty.
		/// </summary>
		public void SetParameter(List<int> param)
		{
			property = new CharacterPropertyBase.CharacterBaseProperty();
            property.m_hp = param[0];
			property.m_cp = param[1];
			property.m_cpRecover = param[2];
			property.m_str = param[3];
			property.m_vit = param[4];
			property.m_int = param[5];
			property.m_end = param[6];
			property.m_agi = param[7];
			property.m_lck = param[8];
		}
		public BattleUiEnemyData GetBattleUiData(bool isNPC = false)
		{
			List<DraCharacterSkill.SkillNamePack> tempSkillList= new List<DraCharacterSkill.SkillNamePack>();			
			// Skills are resolved in m_Skills order, so the UI list keeps that order and repeats
			// any duplicate ID.
			foreach(var id in m_Skills)
			{
				tempSkillList.Add(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(id).GetNamePack());
			}
            Sprite sprite = null;
			//NPCなら、キャラクターのドット画像を使用
			if(isNPC)
			{
                // Sprite IDs are zero-padded to three digits, so 7 becomes "007" and 123 stays
                // "123"; both branches look sprites up by this string.
                Texture2D originalTexture2D = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(spriteID.ToString().PadLeft(3, '0'));
                // Cuts a rectangle a quarter of the texture wide and high, with the pivot at its
                // bottom-left. On a 128x128 texture the rect is x 32, y 96, 32 by 32.
                sprite = Sprite.Create(originalTexture2D, new Rect(originalTexture2D.width / 4, originalTexture2D.width * 3 / 4, originalTexture2D.width / 4, originalTexture2D.height / 4), Vector2.zero);
			}
			else
			{
                sprite = DataConvertBase<EnemyDataManager>.Instance.GetEnemySpriteBySpriteId(spriteID.ToString().PadLeft(3, '0'));
            }
            BattleUiEnemyData battleUiEnemyData = new BattleUiEnemyData()
            {
                id = m_ID,
                Sprite = sprite,
                Name = name,
                newProperty = property,
                newUsableSkillList = tempSkillList
            };
			return battleUiEnemyData;
		}
	}

	public class SummonList
	{
		public int Id;
		public int InGame_MonsterId;
		public int OutGame_MonsterId;
		public string monster_name;
		public float probability;
	}

	/// <summary>
	/// Adds four entries in fixed order: physic, ice, thunder and wind take resistance[0] to
	/// resistance[3], and later values are ignored. Dictionary.Add throws ArgumentException on a
	/// key that is already present, so calling this twice on the same dictionary throws.
	/// </summary>
	public static void SetAttributeResistance(List<float> resistance,ref Dictionary<DraIkuseiEnums.SkillAttribute, float> attribute_resistance)
	{
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_PHYSIC, resistance[0]);
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_ICE, resistance[1]);
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_THUNDER, resistance[2]);
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_WIND, resistance[3]);
	}

	/// <summary>
	/// Same pattern with eight entries. POISON, SLEEP, BLIND, CONFUSE, CURSE, ZETSUBO, SOKUSHI and
	/// ABILITYDOWN take resistance[0] to resistance[7]. The list needs at least eight values, and
	/// the dictionary must not already hold any of these kinds.
	/// </summary>
	public static void SetEffectStatusResistance(List<float> resistance,ref Dictionary<DraIkuseiEnums.StatusEffectKind, float> effect_status_resistance)
	{
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON, resistance[0]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP, resistance[1]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND, resistance[2]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE, resistance[3]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE, resistance[4]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO, resistance[5]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI, resistance[6]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN, resistance[7]);
	}

	/// <summary>
	/// Same shape as EnemyList without memo, sprite, drops or summons; its gold field is Money
	/// rather than FallenG.
	/// </summary>
	public class IkuseiEnemyList
	{
		//モンスターID
		public int m_ID;
		//モンスター名
		public string m_name; 
		//モンスターの役割(enum)
		public DraIkuseiEnums.EnemyRole m_role; 
		public CharacterPropertyBase.CharacterBaseProperty property;
		//属性による耐性{属性、影響度}
		public Dictionary<DraIkuseiEnums.SkillAttribute, float> m_Attribute_Resistance = new Dictionary<DraIkuseiEnums.SkillAttribute, float>(); 
		//状態異常に対する影響度{状態異常、影響度}
		public Dictionary<DraIkuseiEnums.StatusEffectKind, float> m_Effect_Status_Resistance = new Dictionary<DraIkuseiEnums.StatusEffectKind, float>(); 		
		//使用する技
		public List<DraIkuseiEnums.SkillId> m_Skills = new List<DraIkuseiEnums.SkillId>(); 		
		//経験値
		public int Exp; 
		//ゴールド
		public int Money;
		
		/// <summary>
		/// Same nine-position layout as EnemyList.SetParameter, with the same length requirement.
		/// </summary>
		public void SetParameter(List<int> param)
		{
			property = new CharacterPropertyBase.CharacterBaseProperty();
			property.m_hp = param[0];
			property.m_cp = param[1];
			property.m_cpRecover = param[2];
			property.m_str = param[3];
			property.m_vit = param[4];
			property.m_int = param[5];
			property.m_end = param[6];
			property.m_agi = param[7];
			property.m_lck = param[8];
		}
		public BattleUiEnemyData GetBattleUiData()
		{
			List<DraCharacterSkill.SkillNamePack> tempSkillList= new List<DraCharacterSkill.SkillNamePack>();			
			foreach(var id in m_Skills)
			{
				tempSkillList.Add(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(id).GetNamePack());
			}
			// Leaves Sprite null and sets no Name, so the UI receives only the ID, stats and skill
			// name packs.
			BattleUiEnemyData battleUiEnemyData = new BattleUiEnemyData()
			{
				id = m_ID,
				Sprite = null,
				newProperty = property,
				newUsableSkillList = tempSkillList
			};
			return battleUiEnemyData;
		}
	}
}
