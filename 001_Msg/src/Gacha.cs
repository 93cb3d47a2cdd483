/*
 * Gacha host component. In Start it binds its GachaState to GachaSystem's state manager and enters
 * GachaInitialize, then it advances the state every frame. It also holds the draw weights for each
 * gacha type, which CreateSlotList passes to the machine.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gacha : MonoBehaviour
{
    public GachaState state_;
    public DraVending.DraGachaMachineSystem GachaMachine;
    /// <summary>
    /// Each list holds five weights that sum to 100 (80 + 15 + 0.01 + 0.01 + 4.98), and all three
    /// types share the same values.
    /// </summary>
    public Dictionary<DraVending.GachaType, List<float>> GachaProbabilityDic = new Dictionary<DraVending.GachaType, List<float>>
    {
        {
            DraVending.GachaType.monoMachine,
            new List<float>
            {
                80,15,0.01f,0.01f,4.98f
            }
        },
        {
            DraVending.GachaType.monoYasine,
            new List<float>
            {
                80,15,0.01f,0.01f,4.98f
            }
        },
        {
            DraVending.GachaType.glodMonoMachine,
            new List<float>
            {
                80,15,0.01f,0.01f,4.98f
            }
        },
    };

    public void CreateSlotList(DraVending.GachaType type)
    {
        // A type missing from the table throws KeyNotFoundException.
        GachaMachine.CreateProbabilitySlotList(GachaProbabilityDic[type]);
    }

    public List<DraVending.Reward> GetDrawRewardData(int time)
    {
        return GachaMachine.DrawCard(time);
    }
    
    private void Start()
    {
        state_.Initial(this, GachaSystem.Instance.stateManager_, state_);
        state_.ChangeState(GachaState.GachaStates.GachaInitialize.ToString());
    }
    
    private void Update()
    {
        if (state_ != null)
            state_.UpdateState();
    }
    
}
