/*
 * Gacha machine kinds and reward types; RewardType values 0 to 4 match probability list positions.
 */
using UnityEngine;

namespace DraVending
{
    public enum GachaType
    {
        monoMachine,
        monoYasine,
        glodMonoMachine,
    }

    public enum RewardType
    {
        REWARD_CARD_N,
        REWARD_CARD_R,
        REWARD_CARD_S,
        REWARD_CARD_U,
        REWARD_PRESENT,
        IREWARD_TYPE_COUNTER,
    }
}
