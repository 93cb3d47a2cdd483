/*
 * One draw's outcome: card flag, RewardType and chosen character or present ID.
 */
namespace DraVending
{
    public class Reward //報酬のデータ
    {
        public bool isCard;
        public RewardType Rarity;
        public int RewardID;
    }
}
