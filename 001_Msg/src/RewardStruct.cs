/*
 * Adds up coin counts by CoinType and trophy counts by TrophyType. Each Add method maps its enum
 * value to one field and adds the count; a value with no case is ignored. UsamiData.GetReward
 * fills one of these per reward.
 */
using UnityEngine;

/// <summary>
/// 育成の宇佐美の報酬
/// </summary>
public class RewardStruct
{
    // くまコイ
    public int Coin_Monokuma = default;        // モノクマコイン
    public int Coin_GoldMonokuma = default;    // 金色モノクマコイン
    public int Coin_Monomi = default;          // モノミコイン

    // トロフィー
    public int Trophy_Bronze = default;        // 銅賞
    public int Trophy_Silver = default;        // 銀賞
    public int Trophy_Gold = default;          // 金賞
    public int Trophy_Platinum = default;      // プラチナ賞

    /// <summary>
    /// cnt is added as given, so a negative count lowers the total; nothing checks range or
    /// overflow.
    /// </summary>
    public void AddTrophyCnt(TrophyType type, int cnt)
    {
        switch (type)
        {
            case TrophyType.Bronze:   Trophy_Bronze += cnt;     break;
            // The enum member is spelled Sliver; it adds to Trophy_Silver.
            case TrophyType.Sliver:   Trophy_Silver += cnt;     break;
            case TrophyType.Gold:     Trophy_Gold += cnt;       break;
            case TrophyType.Platinum: Trophy_Platinum += cnt;   break;
        }
    }

    public void AddCoinCnt(CoinType type, int cnt)
    {
        switch (type)
        {
            case CoinType.Monokuma:     Coin_Monokuma += cnt;       break;
            case CoinType.GoldMonokuma: Coin_GoldMonokuma += cnt;   break;
            case CoinType.Monomi:       Coin_Monomi += cnt;         break;
        }
    }
}
