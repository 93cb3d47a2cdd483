/*
 * Declares the battle's state machine type, tied to the BattleSystem host and the
 * BattleSystemStates enum, and one state that passes straight on to the action results.
 */
using Cysharp.Text;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.Utilities;
using TMPro;
using DraIkuseiEnums;

/*================================================================================
 * 
 * 目的	        : BattleSystemが取る状態のインターフェイス
 * 
 ================================================================================*/
public class BattleSystemState : BaseState<BattleSystem, BattleSystemState.BattleSystemStates>
{
	/// <summary>
	/// Numbered from 0 in the order listed; BattleSystem passes these values to ChangeState and
	/// AddStateChangeStack.
	/// </summary>
	public enum BattleSystemStates : int
	{
		BattleSystemInitialize = 0,
        BattleSystemBattleStart,
        BattleSystemWaitAnyAction,
        BattleSystemTurnChanage,
		BattleSystemPlayerTurn,
		BattleSystemEnemyTurn,
        BattleSystemGetCommand,
        BattleSystemSelectTarget,
        BattleSystemActionCommand,
        BattleSystemActionCommandResult,
        BattleSystemWaveChange,
        BattleSystemBattleEnd,
        BattleSystemShowResult,

    }
}
public class BattleSystemActionCommand : State
{
    /// <summary>
    /// Requests BattleSystemActionCommandResult at once; Update and PostUpdate only cast the setter
    /// and do nothing else.
    /// </summary>
    public override void PreUpdate(StateSetter setter)
    {
        ((BattleSystemState)setter).ChangeState(BattleSystemState.BattleSystemStates.BattleSystemActionCommandResult);
    }
    public override void Update(StateSetter setter)
    {
        BattleSystemState owner = (BattleSystemState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState owner = (BattleSystemState)setter;
    }
}
