/*
 * Holds a slot's background, image, text and reward record; its methods only replace the
 * background sprite and the stored reward.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TreasureSlot : MonoBehaviour
{
    public Image Bg;
    public Image Image;
    public TextMeshProUGUI Text;
    public TreasureChestData.TreasureChestList rewardData;

    public void ChangeBgSprite(Sprite newSprite)
    {
        Bg.sprite = newSprite;
    }

    public void SetRewardType(TreasureChestData.TreasureChestList newRewardData)
    {
        rewardData = newRewardData;
    }
}
