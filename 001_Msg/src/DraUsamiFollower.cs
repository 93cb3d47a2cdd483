using System.Linq;
using TMPro;

/// <summary>
/// Usami flower page: lists each flower with its progress, and pays the rewards of flowers
/// unlocked since the last visit into the coin and trophy bank, then saves the paid ids.
/// </summary>
public class DraUsamiFollower : Page
{
    public TextMeshProUGUI FlowerList;

    public override void OnActivatePage(PageOption opt)
    {
        foreach (var reward in UsamiManager.Instance.GetNewUsamiRewards())
        {
            DRACoinManager.Instance.AddDataByEnum(CoinType.Monokuma, reward.Coin_Monokuma);
            DRACoinManager.Instance.AddDataByEnum(CoinType.GoldMonokuma, reward.Coin_GoldMonokuma);
            DRACoinManager.Instance.AddDataByEnum(CoinType.Monomi, reward.Coin_Monomi);
            DRACoinManager.Instance.AddDataByEnum(TrophyType.Bronze, reward.Trophy_Bronze);
            DRACoinManager.Instance.AddDataByEnum(TrophyType.Sliver, reward.Trophy_Silver);
            DRACoinManager.Instance.AddDataByEnum(TrophyType.Gold, reward.Trophy_Gold);
            DRACoinManager.Instance.AddDataByEnum(TrophyType.Platinum, reward.Trophy_Platinum);
        }
        MonoSingleton<DraUsamiFileManager>.Instance.UpdateUsamiFile();

        FlowerList.text = string.Join("\n", UsamiManager.Instance.UsamiList.Select(u =>
            $"{u.ID} {u.UsamiText} {u.NowProgress}/{u.GoalProgress}{(u.IsUnLocked ? " *" : "")}"));
    }
}
