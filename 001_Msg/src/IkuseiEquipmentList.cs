/*
 * Equipment data: ikusei table rows (EquipmenetList) and battle rows are reduced to
 * SimpleEquipment, and EquipmenetPart holds one per slot plus a Jinki list. EquipmentProperty
 * carries eight float stats. These either scale a base character's stats for battle or are used on
 * their own as ikusei stats. Saving writes only IDs, with -1 for an empty slot. Loading looks each
 * ID up in the ikusei or battle equipment table, and SetEquipment places the result by its own
 * EquipmentType.
 */
using System.Collections.Generic;
using UnityEngine;

public class IkuseiEquipmentList
{
    public class EquipmentProperty
    {
        public float m_hp;
        public float m_cp;
        public float m_str;
        public float m_vit;
        public float m_int;
        public float m_end;
        public float m_agi;
        public float m_lck;

        /// <summary>
        /// Copies the eight values, so later changes to the source object do not reach this one.
        /// </summary>
        public void Set(EquipmentProperty newEquipmentProperty)
        {
            m_hp = newEquipmentProperty.m_hp;
            m_cp = newEquipmentProperty.m_cp;
            m_str = newEquipmentProperty.m_str;
            m_vit = newEquipmentProperty.m_vit;
            m_int = newEquipmentProperty.m_int;
            m_end = newEquipmentProperty.m_end;
            m_agi = newEquipmentProperty.m_agi;
            m_lck = newEquipmentProperty.m_lck;
        }
        /// <summary>
        /// 戦闘用ステータスに変換(装備率から計算)　基本値は引数のステータスを使用
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty CaculateBattleStatus(CharacterPropertyBase.CharacterBaseProperty property)
        {
            // Multiplies each base stat by this object's rate and truncates toward zero. Base str
            // 120 with rate 1.25 gives 150, and base agi 10 with rate 0.33 gives 3. Only the eight
            // listed stats are set here; m_cpRecover is not assigned.
            return new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_hp = (int)(property.m_hp * m_hp),
                m_cp = (int)(property.m_cp * m_cp),
                m_str = (int)(property.m_str * m_str),
                m_vit = (int)(property.m_vit * m_vit),
                m_int = (int)(property.m_int * m_int),
                m_end = (int)(property.m_end * m_end),
                m_agi = (int)(property.m_agi * m_agi),
                m_lck = (int)(property.m_lck * m_lck)
            };
        }
        /// <summary>
        /// 育成用ステータスに変換(装備率から計算)　基本値は0からスタート
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty CaculateIkuseiStatus()
        {
            // Uses the floats themselves as stats, truncated toward zero: 2.9 becomes 2 and -1.5
            // becomes -1.
            return new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_hp = (int)(m_hp),
                m_cp = (int)(m_cp),
                m_str = (int)(m_str),
                m_vit = (int)(m_vit),
                m_int = (int)(m_int),
                m_end = (int)(m_end),
                m_agi = (int)(m_agi),
                m_lck = (int)(m_lck)
            };
        }

        public float GetEquipmentValue()
        {
            // Unweighted float sum of the eight values.
            return m_hp + m_cp + m_str + m_vit + m_int + m_end + m_agi + m_lck;
        }
    }

    public class EquipmenetList
	{
        public int m_ID;
        public string m_EquipmentName;		    	
		public string m_Description;
        public EquipmentProperty property;
        //装備の種類
        public DraIkuseiEnums.EquipmentType EquipmentType;
        public List<DraIkuseiEnums.SellCardLocation> SellCardLocations = new List<DraIkuseiEnums.SellCardLocation>();
        public int Rank;
        public int Price;
        public string BattleEffect;
        public string UnlockLimit;

        public SimpleEquipment GetSimpleEquipment()
        {
            // Set overwrites EquipmentType with the row's own type, so the weapon type given to
            // the constructor does not survive.
            SimpleEquipment equipment = new SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON);
            return equipment.Set(this);
        }

        public void ShowData()
        {
            Debug.Log(string.Format("|EquipmenetList| ID:{0} [Name:{1}] [EffectDescription:{2}] [EquipmentType:{3}] [Price:{4}] [UnlockLimit:{5}]\n",
                m_ID, m_EquipmentName, m_Description, EquipmentType, Price, UnlockLimit));
        }
    }

    /// <summary>
    /// データベースのデータから必要な項目のみを持つ薄型の装備データ
    /// </summary>
    public class SimpleEquipment
    {
        public int m_ID;
        public string m_EquipmentName;
        public string m_Description;
        public EquipmentProperty property;
        //装備の種類
        public DraIkuseiEnums.EquipmentType EquipmentType;
        public string BattleEffect;
        public int Rank;

        /// <summary>
        /// An m_ID of -1 marks an empty slot; SaveEquipmenetPack writes it and LoadData skips it.
        /// </summary>
        public SimpleEquipment(DraIkuseiEnums.EquipmentType equipmentType)
        {
            m_ID = -1;
            m_EquipmentName = "None";
            m_Description = "None";
            property = new EquipmentProperty();
            EquipmentType = equipmentType;
            BattleEffect = "";
            Rank = -1;
        }

        public SimpleEquipment Set(EquipmenetList equipmenetList)
        {
            m_ID = equipmenetList.m_ID;
            m_EquipmentName = equipmenetList.m_EquipmentName;
            m_Description = equipmenetList.m_Description;
            // The property object is shared with the table row, not copied. Changing its fields
            // through a SimpleEquipment changes the row and every other SimpleEquipment made from
            // that row.
            property = equipmenetList.property;
            EquipmentType = equipmenetList.EquipmentType;
            BattleEffect = equipmenetList.BattleEffect;
            Rank = equipmenetList.Rank;
            return this;
        }

        /// <summary>
        /// Rank is not taken from a battle row, so it keeps its earlier value, -1 on a freshly
        /// built object; property is shared the same way as above.
        /// </summary>
        public SimpleEquipment Set(BattleEquipmentList battleEquipmentList)
        {
            m_ID = battleEquipmentList.m_ID;
            m_EquipmentName = battleEquipmentList.m_EquipmentName;
            m_Description = battleEquipmentList.m_Description;
            property = battleEquipmentList.property;
            EquipmentType = battleEquipmentList.EquipmentType;
            BattleEffect = battleEquipmentList.m_BattleEffect;
            return this;
        }
    }

    /// <summary>
    /// キャラ装備部位
    /// </summary>
    public class EquipmenetPart
    {
        /// <summary>
        /// 武器
        /// </summary>
        public SimpleEquipment Weapon = new SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON);
        /// <summary>
        /// 兜
        /// </summary>
        public SimpleEquipment HeadGear = new SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR);
        /// <summary>
        /// 防具
        /// </summary>
        public SimpleEquipment Armor = new SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR);
        /// <summary>
        /// 靴
        /// </summary>
        public SimpleEquipment Shoes = new SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES);
        /// <summary>
        /// 装飾品
        /// </summary>
        public SimpleEquipment Accessory = new SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY);
        /// <summary>
        /// 侍ジンキシステム
        /// </summary>
        public List<SimpleEquipment> Jinki = new List<SimpleEquipment>();

        /// <summary>
        /// セーブデータ用に変換
        /// </summary>
        public string CreateSaveData()
        {
            SaveEquipmenetPack saveData = new SaveEquipmenetPack();
            return saveData.SetToJson(this);
        }

        /// <summary>
        /// Saved ids are matched against each entry's own id; -1 leaves the slot at its current value.
        /// </summary>
        public void LoadData(string data,bool isIkusei)
        {
            // Slots whose saved ID is -1 keep whatever they hold now. A saved ID missing from the
            // table makes Find return null, and the GetSimpleEquipment call then throws
            // NullReferenceException.
            SaveEquipmenetPack loadData = JsonUtility.FromJson<SaveEquipmenetPack>(data);
            if(isIkusei)
            {
                List<IkuseiEquipmentList.EquipmenetList> equipmenetLists = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists();
                if (loadData.Weapon != -1)
                {
                    // SetEquipment places each result by the table row's EquipmentType, not by the
                    // saved field, so a row typed ARMOR saved under Weapon lands in Armor.
                    SetEquipment(equipmenetLists.Find(e => e.m_ID == loadData.Weapon).GetSimpleEquipment());
                }
                if (loadData.HeadGear != -1)
                {
                    SetEquipment(equipmenetLists.Find(e => e.m_ID == loadData.HeadGear).GetSimpleEquipment());
                }
                if (loadData.Armor != -1)
                {
                    SetEquipment(equipmenetLists.Find(e => e.m_ID == loadData.Armor).GetSimpleEquipment());
                }
                if (loadData.Shoes != -1)
                {
                    SetEquipment(equipmenetLists.Find(e => e.m_ID == loadData.Shoes).GetSimpleEquipment());
                }
                if (loadData.Accessory != -1)
                {
                    SetEquipment(equipmenetLists.Find(e => e.m_ID == loadData.Accessory).GetSimpleEquipment());
                }
                if (loadData.Jimki.Length > 0)
                {
                    foreach (var jimki in loadData.Jimki)
                    {
                        // Jinki entries are appended without clearing the list, so a part that
                        // already holds Jinki keeps the old entries first.
                        Jinki.Add(equipmenetLists.Find(e => e.m_ID == jimki).GetSimpleEquipment());
                    }
                }
            }
            else
            {
                // The battle-table branch restores the five slots only; the saved Jimki array is
                // not read here.
                List<BattleEquipmentList> battleEquipmentLists = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists();
                if (loadData.Weapon != -1)
                {
                    SetEquipment(battleEquipmentLists.Find(e => e.m_ID == loadData.Weapon).GetSimpleEquipment());
                }
                if (loadData.HeadGear != -1)
                {
                    SetEquipment(battleEquipmentLists.Find(e => e.m_ID == loadData.HeadGear).GetSimpleEquipment());
                }
                if (loadData.Armor != -1)
                {
                    SetEquipment(battleEquipmentLists.Find(e => e.m_ID == loadData.Armor).GetSimpleEquipment());
                }
                if (loadData.Shoes != -1)
                {
                    SetEquipment(battleEquipmentLists.Find(e => e.m_ID == loadData.Shoes).GetSimpleEquipment());
                }
                if (loadData.Accessory != -1)
                {
                    SetEquipment(battleEquipmentLists.Find(e => e.m_ID == loadData.Accessory).GetSimpleEquipment());
                }
            }
        }

        public void SetEquipment(SimpleEquipment equipment)
        {
            // Picks the slot from the item's own type; a value outside these five cases changes
            // nothing, and Jinki is never filled through this method.
            switch (equipment.EquipmentType)
            {
                case DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON:
                    Weapon = equipment;
                    break;
                case DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR:
                    HeadGear = equipment;
                    break;
                case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR:
                    Armor = equipment;
                    break;
                case DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES:
                    Shoes = equipment;
                    break;
                case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY:
                    Accessory = equipment;
                    break;
            }
        }
    }

    /// <summary>
    /// セーブ用に、装備中の装備IDを保持するクラス
    /// </summary>
    public class SaveEquipmenetPack
    {
        public int Weapon;
        public int HeadGear;
        public int Armor;
        public int Shoes;
        public int Accessory;
        public int[] Jimki;

        public string SetToJson(EquipmenetPart equipmenet)
        {
            // Empty slots still hold the -1 set by the SimpleEquipment constructor, so they
            // round-trip as -1.
            Weapon = equipmenet.Weapon.m_ID;
            HeadGear = equipmenet.HeadGear.m_ID;
            Armor = equipmenet.Armor.m_ID;
            Shoes = equipmenet.Shoes.m_ID;
            Accessory = equipmenet.Accessory.m_ID;
            var jimkiList = new List<int>();
            // Jinki IDs keep list order and are stored under the name Jimki, which LoadData reads
            // back.
            for (int i = 0; i < equipmenet.Jinki.Count; i++)
            {
                jimkiList.Add(equipmenet.Jinki[i].m_ID);
            }
            Jimki = jimkiList.ToArray();
            return JsonUtility.ToJson(this);
        }
    }
}
