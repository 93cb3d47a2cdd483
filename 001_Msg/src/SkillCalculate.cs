using System.Globalization;
using System.Reflection;
using UnityEngine;

// Skill operation script (skill sheet column 17, status sheet column 8). Parts are separated by
// '/'; "<value1>" and "<value2>" are replaced by the row's values before parsing.
// Parts read by DoCalculateResult:
//   Request_..._FULLHP                    stop here unless the caster's HP is full
//   WeakAttack=<p>Return_Int=Set_<KIND>   with chance p (0..1) the state gets the status KIND
//   <n>Return_Int=AttackTimes             hit count (HAYABUSAGERI skills; the first part)
//   EffectTime=<n>                        turns the state lasts
// Parts read by CheckMethod:
//   <expr>Return_Int=<name>               expr truncated to an int; Return_Float keeps the fraction
//   DOwithT                               later HpRecover/MpRecover/Remove parts act on the target,
//                                         not on the caster
//   Set_<KIND>                            status kind of the state (StatusEffectKind name, no prefix)
//   Remove_<NAME>                         clears BADSTATE or GOODSTATE states (EffectRemove)
//   Migawari                              hits on the state's holder go to the caster instead
//   <flag>                                a bool of SkillState: Mahohansya, BadStateGard, CallHelp
// <expr>: numbers, + - * and brackets over H_<STAT> (caster) and T_<STAT> (target), STAT one of
//   LV HP CHP(current HP) CP CPR KAKUSEI STR VIT INT END AGI LCK, and DMG (damage set so far).
// <name>: Damage (expr is the power: ICE/THUNDER/WIND skills hit INT against END as MagicDamage,
//   others STR against VIT as NormalDamage), HpRecover, MpRecover (negative after DOwithT drains
//   the target's CP to the caster), a number of SkillState (StrPower, ICE_DamageDecrease, ...) or
//   a stat of the state (m_str, m_currentHp lost each turn as poison, m_kakusei, m_cpRecover ...).
// Example: "WeakAttack=<value2>Return_Int=Set_POISON/EffectTime=3/T_HP*<value1>*-1Return_Int=m_currentHp".
public partial class CharacterPropertyBase
{
    public partial class SkillCalculate
    {
        private BattleProperty receiver_Property;
        private string expression;
        private int position;

        public void CheckMethod(string sentence)
        {
            sentence = sentence.Trim();
            if (sentence.Length == 0)
                return;
            if (receiver_Property == null)
                receiver_Property = host_Property;

            string[] parts = sentence.Split('=');
            if (parts.Length == 1)
            {
                DoKeyword(sentence);
                return;
            }

            string left = parts[0];
            bool isInt = left.EndsWith("Return_Int");
            float value = Evaluate(left.Replace("Return_Int", "").Replace("Return_Float", ""));
            if (isInt)
                value = (int)value;
            SetResult(parts[1].Trim(), value);
        }

        private void DoKeyword(string keyword)
        {
            if (keyword == "DOwithT")
            {
                if (target_Property != null)
                    receiver_Property = target_Property;
            }
            else if (keyword.StartsWith("Set_"))
            {
                skillState.statusEffectKind = effectKindCache[keyword.Substring(4)];
            }
            else if (keyword.StartsWith("Remove_"))
            {
                skillState.effectRemove = effectRemoveCache[keyword.Substring(7)];
                if (skillState.effectRemove == DraIkuseiEnums.EffectRemove.BADSTATE)
                    receiver_Property.RemoveAllBadState();
                else if (skillState.effectRemove == DraIkuseiEnums.EffectRemove.GOODSTATE)
                    receiver_Property.RemoveGood();
            }
            else if (keyword == "Migawari")
            {
                skillState.MIGAWARI_Character = host_Property;
            }
            else
            {
                FieldInfo field = typeof(SkillState).GetField(keyword);
                if (field != null && field.FieldType == typeof(bool))
                    field.SetValue(skillState, true);
                else
                    Debug.LogWarning("Unknown skill operation: " + keyword);
            }
        }

        private void SetResult(string name, float value)
        {
            switch (name)
            {
                case "AttackTimes":
                    return;
                case "Damage":
                    DoDamage(value);
                    return;
                case "HpRecover":
                    HpRecover += (int)value;
                    receiver_Property.GetBP().AddCurrentHp((int)value);
                    return;
                case "MpRecover":
                    MpRecover += (int)value;
                    if (value < 0 && receiver_Property != host_Property)
                    {
                        // Drain: the caster gains what the target actually lost.
                        int before = receiver_Property.GetBP().GetCp();
                        receiver_Property.GetBP().AddCurrentMp((int)value);
                        host_Property.GetBP().AddCurrentMp(before - receiver_Property.GetBP().GetCp());
                    }
                    else
                    {
                        receiver_Property.GetBP().AddCurrentMp((int)value);
                    }
                    return;
            }

            FieldInfo field = typeof(SkillState).GetField(name);
            object holder = skillState;
            if (field == null)
            {
                field = typeof(CharacterBaseProperty).GetField(name);
                holder = skillState.property_for_Calculate;
            }
            if (field == null || (field.FieldType != typeof(float) && field.FieldType != typeof(int)))
            {
                Debug.LogWarning("Unknown skill operation result: " + name);
                return;
            }
            field.SetValue(holder, field.FieldType == typeof(int) ? (object)(int)value : value);
        }

        /// <summary>
        /// Skill damage through DamageCalculate, with the power as skill multiplier. Stats include
        /// the active skill effects, floored at 0, as in a normal attack.
        /// </summary>
        private void DoDamage(float power)
        {
            if (target_Property == null)
                return;

            CharacterBaseProperty hostAdd = host_Property.GetCurrentSkillEffect_Status();
            CharacterBaseProperty targetAdd = target_Property.GetCurrentSkillEffect_Status();
            switch (SkillBase.m_Attribute)
            {
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_ICE:
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_THUNDER:
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_WIND:
                    int hostInt = Mathf.Max(host_Property.GetBP().GetInt() + hostAdd.GetInt(), 0);
                    int targetEnd = Mathf.Max(target_Property.GetBP().GetEnd() + targetAdd.GetEnd(), 0);
                    MagicDamage += DamageCalculate(host_Property, target_Property, hostInt, power, targetEnd, false);
                    break;
                default:
                    int hostStr = Mathf.Max(host_Property.GetBP().GetStr() + hostAdd.GetStr(), 0);
                    int targetVit = Mathf.Max(target_Property.GetBP().GetVit() + targetAdd.GetVit(), 0);
                    NormalDamage += DamageCalculate(host_Property, target_Property, hostStr, power, targetVit, false);
                    break;
            }
        }

        #region expression

        private float Evaluate(string text)
        {
            expression = text.Replace(" ", "");
            position = 0;
            float result = ParseSum();
            if (position != expression.Length)
                throw new System.FormatException("Bad skill operation expression: " + text);
            return result;
        }

        private float ParseSum()
        {
            float result = ParseProduct();
            while (position < expression.Length && (expression[position] == '+' || expression[position] == '-'))
            {
                char op = expression[position++];
                float right = ParseProduct();
                result = op == '+' ? result + right : result - right;
            }
            return result;
        }

        private float ParseProduct()
        {
            float result = ParseFactor();
            while (position < expression.Length && expression[position] == '*')
            {
                position++;
                result *= ParseFactor();
            }
            return result;
        }

        private float ParseFactor()
        {
            if (position >= expression.Length)
                throw new System.FormatException("Bad skill operation expression: " + expression);

            char c = expression[position];
            if (c == '-')
            {
                position++;
                return -ParseFactor();
            }
            if (c == '(')
            {
                position++;
                float inner = ParseSum();
                position++; // ')'
                return inner;
            }

            int start = position;
            if (char.IsDigit(c) || c == '.')
            {
                while (position < expression.Length && (char.IsDigit(expression[position]) || expression[position] == '.'))
                    position++;
                return float.Parse(expression.Substring(start, position - start), CultureInfo.InvariantCulture);
            }
            while (position < expression.Length && (char.IsLetterOrDigit(expression[position]) || expression[position] == '_'))
                position++;
            return GetVariable(expression.Substring(start, position - start));
        }

        private float GetVariable(string name)
        {
            if (name == "DMG")
                return NormalDamage + MagicDamage + CriticalDamage;

            BattleProperty side = name.StartsWith("T_") && target_Property != null ? target_Property : host_Property;
            CharacterBaseProperty p = side.GetBP();
            switch (name.StartsWith("T_") || name.StartsWith("H_") ? name.Substring(2) : "")
            {
                case "LV": return p.GetLv();
                case "HP": return p.GetHp();
                case "CHP": return p.GetCurrentHp();
                case "CP": return p.GetCp();
                case "CPR": return p.GetCpRecove();
                case "KAKUSEI": return p.GetKakusei();
                case "STR": return p.GetStr();
                case "VIT": return p.GetVit();
                case "INT": return p.GetInt();
                case "END": return p.GetEnd();
                case "AGI": return p.GetAgi();
                case "LCK": return p.GetLck();
            }
            throw new System.FormatException("Unknown skill operation value: " + name);
        }

        #endregion
    }
}
