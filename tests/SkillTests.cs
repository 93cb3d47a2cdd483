using System.Collections.Generic;
using DraIkuseiEnums;
using UnityEngine;
using Xunit;
using static CharacterPropertyBase;

[Collection("Engine")]
public class SkillTests
{
    // Skill sheet rows as SkillDataManager reads them: id, type, name, description, attribute,
    // situation, target, level, effect text, value1, value2, CP, 3 fragments, AI, player, operation,
    // effect, SE, behaviour. The status-effect tab follows after the tab separator.
    const string SkillSheet =
        "id,type,name,desc,attr,situation,target,lv,effect,v1,v2,cp,r,b,g,ai,player,operation,effect,se,behavior\n" +
        "71,インテリ,SKILL_HYOUKETSU,D,氷,戦闘中,敵１体（任意）,1,,1.5,,10,0,0,0,攻撃,1,<value1>Return_Float=Damage,effect_010,,0\n" +
        "131,インテリ,SKILL_CHIYU,D,回復,戦闘中,味方１人,1,,0.5,,8,0,0,0,回復,1,DOwithT/H_INT*<value1>Return_Int=HpRecover,effect_020,,0\n" +
        "161,バラエティ,SKILL_DOKUGIRI,D,異常,戦闘中,敵１体（任意）,1,,0.1,3,6,0,0,0,異常,1,Set_POISON/EffectTime=<value2>/T_HP*<value1>*-1Return_Int=m_currentHp,effect_030,,0\n" +
        "241,バラエティ,SKILL_WANRYOKUZOZO,D,変化,戦闘中,味方１人,1,,0.25,2,5,0,0,0,攻撃補助,1,Set_STR_UP/EffectTime=<value2>/T_STR*<value1>Return_Int=m_str,effect_040,,0" +
        "#|#id,name,desc,v1,lv,effect,v2,type,operation\n1,毒,D,0.1,1,,3,1,";

    static BattleProperty Fighter(int hp, int str, int intel, int end)
    {
        var slot = new GameObject("Slot").AddComponent<BattleCharacterSlot>();
        slot.CharacterGroup = TurnSet.PLAYER;
        var p = new CharacterBaseProperty { m_Lv = 1, m_hp = hp, m_currentHp = hp, m_cp = 50, m_str = str, m_vit = 40, m_int = intel, m_end = end, m_agi = 10, m_lck = 10 };
        return new BattleProperty(slot, p, new List<DraCharacterSkill.SkillNamePack>());
    }

    static DraCharacterSkill.SkillNamePack Skill(SkillId id) => DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(id).GetNamePack();

    [Fact]
    public void SkillOperationsDamageHealAndLeaveTimedStates()
    {
        EngineLoop.Reset();
        new GameObject("SkillDataManager").AddComponent<SkillDataManager>().DataProcess(SkillSheet);
        var caster = Fighter(500, 100, 100, 40);
        var target = Fighter(500, 80, 30, 40);

        // Ice 1.5: (INT 100 x 0.9..1.1 - END 40 / 2) x 1.5 as magic damage, which always hits.
        var hit = caster.UseActiveSkill(Skill(SkillId.SKILL_ID_HYOUKETSU_1), target);
        Assert.True(hit.AttackResult);
        Assert.InRange(hit.CalculateResult.MagicDamage, 105, 135);
        Assert.Equal(500 - hit.CalculateResult.MagicDamage, target.GetBP().GetCurrentHp());

        // Heal on a friend: caster INT 100 x 0.5.
        target.GetBP().SetCurrentHp(200);
        var heal = caster.UseActiveSkill(Skill(SkillId.SKILL_ID_CHIYU_1), target);
        Assert.Equal(50, heal.CalculateResult.HpRecover);
        Assert.Equal(250, target.GetBP().GetCurrentHp());
        Assert.Equal(500, caster.GetBP().GetCurrentHp());

        // Poison (success 50 + INT 100 - END 40 >= 100): 10% of max HP lost each turn for 3 turns.
        var poison = caster.UseActiveSkill(Skill(SkillId.SKILL_ID_DOKUGIRI_1), target);
        Assert.True(poison.AttackResult);
        var state = target.currentSkillStates.Find(s => s.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON);
        Assert.Equal(3, state.EffectTime);
        Assert.Equal(-50, state.property_for_Calculate.GetCurrentHp());

        // STR up 25% for 2 turns: still on after one turn end, one turn left.
        caster.UseActiveSkill(Skill(SkillId.SKILL_ID_WANRYOKUZOZO_1), caster);
        Assert.Equal(25, caster.GetCurrentSkillEffect_Status().GetStr());
        caster.DoTurnEndCheck(null, "caster", null);
        Assert.Equal(25, caster.GetCurrentSkillEffect_Status().GetStr());
        Assert.Equal(1, caster.currentSkillStates.Find(s => s.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP).EffectTime);

        // Sleep counts down at a turn's start only, so a turn end leaves it as it was.
        var sleep = new SkillState { statusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP, EffectTime = 2 };
        var sleeper = Fighter(500, 80, 30, 40);
        sleeper.currentSkillStates.Add(sleep);
        sleeper.DoTurnEndCheck(null, "sleeper", null);
        Assert.Equal(2, sleep.EffectTime);
    }

    [Fact]
    public void FullPropertyAddsLevelGrowthAndTrainingOrBattleEquipment()
    {
        EngineLoop.Reset();
        // Character tab; growth tab (3 header rows, one 10-column block = grow type 1, STRENGTH).
        new GameObject("CharacterDataManager").AddComponent<CharacterDataManager>().DataProcess(
            "id,name,short,type,grow,card,tag,sprite\n7,CHARA_7,C7,スポーツ,腕力,0,1,007" +
            "#|#h\nh\nh\n1,100,20,5,30,20,10,15,12,8\n5,180,28,6,50,32,16,24,20,12");
        // Shop equipment tab (flat values), then battle equipment tab (2 header rows, rates).
        new GameObject("IkuseiEquipmenetDataManager").AddComponent<IkuseiEquipmenetDataManager>().DataProcess(
            "id,name,desc,hp,cp,str,vit,int,end,agi,lck,type,i0,i1,i2,i3,i4,i5,rank,price,effect,unlock\n" +
            "0,SWORD,D,,,15,,,,,,1,1,,,,,,1,100,effect_001," +
            "#|#h\nh\n0,BLADE,1,0.5,,0.2,,,,,,D,,,,,,,,,,,,effect_001");

        var data = new DRAUserData.CharacterIkuseiData();
        data.SetIkuseiCharacter(7, CardRarity.IKUSEI_CARD_RARITY_R);
        Assert.Equal(30, data.GetFullProperty(true).GetStr());

        // Level 5 from the growth table, then a sword (+15 STR) for the run.
        data.Property.BaseProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(data.CharacterInfo.growType)[5]);
        data.EquipmentInfo.SetEquipment(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[0].GetSimpleEquipment());
        var run = data.GetFullProperty(true);
        Assert.Equal(new[] { 5, 180, 65, 32 }, new[] { run.GetLv(), run.GetHp(), run.GetStr(), run.GetVit() });

        // Battle gear adds rates of the base stats: HP 180 x 0.5, STR 50 x 0.2.
        data.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
        data.EquipmentInfo.SetEquipment(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists()[0].GetSimpleEquipment());
        var battle = data.GetFullProperty(false);
        Assert.Equal(new[] { 270, 60, 32 }, new[] { battle.GetHp(), battle.GetStr(), battle.GetVit() });
    }
}
