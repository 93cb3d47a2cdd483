/*
 * Holds one equipment record's ID, texts, element dictionary, type and property, and turns itself
 * into a SimpleEquipment.
 */
using System.Collections.Generic;

public class BattleEquipmentList
{
	public int m_ID;

	public string m_EquipmentName;

	public string m_Description;

	public string m_BattleEffect;

	public Dictionary<int, int> createElementList = new Dictionary<int, int>();

	public DraIkuseiEnums.EquipmentType EquipmentType;

	public IkuseiEquipmentList.EquipmentProperty property;

	public IkuseiEquipmentList.SimpleEquipment GetSimpleEquipment()
	{
		// The SimpleEquipment is always built with the weapon type, whatever EquipmentType holds,
		// before Set(this) is applied.
		IkuseiEquipmentList.SimpleEquipment simpleEquipment = new IkuseiEquipmentList.SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON);
		return simpleEquipment.Set(this);
	}
}
