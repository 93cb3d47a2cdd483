/*
 * Turns one chosen battle action (the actor, its targets and an optional skill) into a list of
 * calculation results. Normal attacks and skills both run the awakening step first when the actor
 * is flagged for it. They then swap any dead target for the first living slot on that target's own
 * side before acting. Callers must fill targets and targetsProperty in matching order, because
 * retargeting rewrites both lists at the same index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraCharacterSkill;
using UnityEngine;
using static CharacterPropertyBase;

public class BattleMessage
{
	public BattleSystem system;

	public TurnSet turnSet;

	public TargetGroup targetGroup;

	public DraIkuseiEnums.PartyIndex partyIndex;

	public ActionType actionType;

	public string ActionCharacterName;

	public BattleProperty currentCharacterProperty;

	public List<int> targets = new List<int>();

	public List<BattleProperty> targetsProperty = new List<BattleProperty>();

	public CharacterSkillBase skill;

	public List<BattleSkillCalculateResult> DoNormalAttackAction()
	{
		List<BattleSkillCalculateResult> list = new List<BattleSkillCalculateResult>();
		// The awakening result becomes the first entry, and the attack still runs on every target
		// afterwards.
		if (currentCharacterProperty.isKakusei)
		{
			list = DoKakuseiAction();
		}
		for (int i = 0; i < targetsProperty.Count; i++)
		{
			if (targetsProperty[i] == null)
			{
				continue;
			}
			// A dead target is replaced by the first slot on its own side whose property exists
			// and has HP above zero. If no such slot exists, the loop ends and later targets get
			// no result.
			if (targetsProperty[i].GetBP().GetCurrentHp() <= 0)
			{
				bool flag = false;
				List<BattleCharacterSlot> list2 = new List<BattleCharacterSlot>();
				if (targetsProperty[i].BattleSlot.CharacterGroup == TurnSet.PLAYER)
				{
					list2 = system.battleModal.BattleCharacterSlots;
				}
				else
				{
					list2 = system.battleModal.BattleEnemySlots;
				}
				for (int j = 0; j < list2.Count; j++)
				{
					if (list2[j].Property != null && list2[j].Property.GetBP().GetCurrentHp() > 0)
					{
						flag = true;
						// targets needs at least as many entries as targetsProperty, or this write
						// throws.
						targets[i] = j;
						targetsProperty[i] = list2[j].Property;
						break;
					}
				}
				if (!flag)
				{
					break;
				}
			}
			list.Add(currentCharacterProperty.NormalAttack(targetsProperty[i]));
		}
		Debug.Log("Got Normal Attact ResultCount:" + list.Count);
		return list;
	}

	public List<BattleSkillCalculateResult> DoSkillAction()
	{
		List<BattleSkillCalculateResult> list = new List<BattleSkillCalculateResult>();
		// An awakening action replaces the MP payment, so MP is charged only when the actor is not
		// awakening.
		if (currentCharacterProperty.isKakusei)
		{
			list = DoKakuseiAction();
		}
		else
		{
			currentCharacterProperty.GetBP().AddCurrentMp(-skill.m_MpCost);
		}
		for (int i = 0; i < targetsProperty.Count; i++)
		{
			// Variety-inclination skills skip the null and dead checks, so their targets reach
			// UseActiveSkill unchanged.
			if (skill.m_SystemType != DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_VARIETY)
			{
				if (targetsProperty[i] == null)
				{
					continue;
				}
				if (targetsProperty[i].GetBP().GetCurrentHp() <= 0)
				{
					// A status-change skill aimed at a dead target drops that target and stops, so
					// it and any later targets yield no result.
					if (skill.m_Attribute == DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE)
					{
						targetsProperty.RemoveAt(i);
						break;
					}
					bool flag = false;
					List<BattleCharacterSlot> list2 = new List<BattleCharacterSlot>();
					if (targetsProperty[i].BattleSlot.CharacterGroup == TurnSet.PLAYER)
					{
						list2 = system.battleModal.BattleCharacterSlots;
					}
					else
					{
						list2 = system.battleModal.BattleEnemySlots;
					}
					for (int j = 0; j < list2.Count; j++)
					{
						if (list2[j].IsAlive() && list2[j].Property.GetBP().GetCurrentHp() > 0)
						{
							targets[i] = j;
							flag = true;
							targetsProperty[i] = list2[j].Property;
							break;
						}
					}
					if (!flag)
					{
						break;
					}
				}
			}
			if (skill.m_SkillID.ToString().Contains("HAYABUSAGERI"))
			{
				// The hit count comes from Operation: <value1> is replaced by m_Value_1, the text
				// before '=' is kept, and "Return_Int" is removed. For example,
				// "Return_Int<value1>=..." with m_Value_1 3 gives 3 hits. Any non-integer leftover
				// makes Parse throw.
				int num = int.Parse(skill.Operation.Replace("<value1>", skill.m_Value_1.ToString()).Split('=').First().Replace("Return_Int", ""));
				for (int k = 0; k < num; k++)
				{
					// The first hit always lands; each later hit needs the target to still have HP
					// above zero.
					if (k == 0)
					{
						list.Add(currentCharacterProperty.UseActiveSkill(skill.GetNamePack(), targetsProperty[i]));
					}
					else if (targetsProperty[i].GetBP().GetCurrentHp() > 0)
					{
						list.Add(currentCharacterProperty.UseActiveSkill(skill.GetNamePack(), targetsProperty[i]));
					}
				}
			}
			else
			{
				list.Add(currentCharacterProperty.UseActiveSkill(skill.GetNamePack(), targetsProperty[i]));
			}
		}
		Debug.Log("Got Skill ResultCount:" + list.Count);
		return list;
	}

	public List<BattleSkillCalculateResult> DoKakuseiAction()
	{
		BattleSkillCalculateResult battleSkillCalculateResult = new BattleSkillCalculateResult();
		SkillState newState = new SkillState
		{
			IsOnKakuseiMode = true,
			EffectTime = 2
		};
		// A gauge of 50–99 gives mode 1, exactly 100 gives mode 2, and below 50 leaves the
		// default. For example, 75 gives mode 1. The gauge is then emptied.
		if (currentCharacterProperty.GetBP().m_kakusei >= 50)
		{
			newState.kakuseiMode = 1;
		}
		if (currentCharacterProperty.GetBP().m_kakusei == 100)
		{
			newState.kakuseiMode = 2;
		}
		currentCharacterProperty.GetBP().m_kakusei = 0;
		battleSkillCalculateResult.AttackResult = true;
		battleSkillCalculateResult.CalculateResult = new SkillCalculate(null);
		currentCharacterProperty.AddNewSkillState(newState);
		// The actor is both host and target, because the state is added to itself.
		battleSkillCalculateResult.HostNewProperty = currentCharacterProperty;
		battleSkillCalculateResult.TargetNewProperty = currentCharacterProperty;
		List<BattleSkillCalculateResult> list = new List<BattleSkillCalculateResult>();
		list.Add(battleSkillCalculateResult);
		return list;
	}
}
