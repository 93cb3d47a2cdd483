/*
 * Base for playable cards. It stores the card type, builds the matching behavior object by
 * reflection, and gives subclasses an overridable coroutine whose default yields a single frame.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// カードの抽象クラス
/// </summary>
public abstract class Card : CardBase<CardBehaviorBase>
{
    /// <summary>
    /// カードの種類
    /// </summary>
    public DraIkuseiEnums.Card cardType;

    /// <summary>
    /// カードの初期化
    /// </summary>
    /// <param name="targetInitType">
    /// カードの種類
    /// </param>
    public void SetInit(DraIkuseiEnums.Card targetInitType)
    {
        if (isInit)
        {
            Debug.Log("Init was Done");
        }
        else
        {
            ReplaceMasuType(targetInitType);
        }
    }

    public void ReplaceMasuType(DraIkuseiEnums.Card targetInitType)
    {
        cardType = targetInitType;
        // The third underscore-separated part of the name picks the behavior class; for example,
        // IKUSEI_CARD_Kibou gives KibouBehaviorCard. GetType with true throws when no such type
        // exists.
        Type classType = Type.GetType(cardType.ToString().Split('_')[2] + "BehaviorCard", true);
        if (classType != null)
        {
            object o;
            // Only the first constructor is checked. Behaviors that take a parameter receive the
            // card type, while parameterless ones set their own fixed type.
            if (classType.GetConstructors()[0].GetParameters().Length != 0)
            {
                o = Activator.CreateInstance(classType, targetInitType);
            }
            else
            {
                o = Activator.CreateInstance(classType);
            }
            init(o as CardBehaviorBase);
        }
        else
        {
            Debug.LogWarning(" Masu Type Init Failed ! Fall type =>" + cardType.ToString());
        }
    }

    public virtual IEnumerator CardAction()
    {
        yield return null;
    }
}
