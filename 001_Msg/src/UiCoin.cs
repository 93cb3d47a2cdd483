/*
 * Registers itself as the static Instance in Awake and fills the three coin counters with fixed
 * values on Start. SetEnable lets any code show or hide the whole group.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class UiCoin : MonoBehaviour
{
    public static UiCoin Instance;
    public CanvasGroup CanvasGroup;
    public TextMeshProUGUI NormalCoin;
    public TextMeshProUGUI MonokumaCoin;
    public TextMeshProUGUI MonomiCoin;

    void Awake()
    {
        Instance = this;
    }
    public void Start()
    {
        NormalCoin.SetText("1200");
        MonokumaCoin.SetText("1300");
        MonomiCoin.SetText("1400");
    }

    /// <summary>
    /// Awake must already have run. Hiding also turns off interaction and raycasts, so hidden
    /// controls take no clicks.
    /// </summary>
    public static void SetEnable(bool enable)
    {
        Instance.CanvasGroup.alpha = (enable) ? 1 : 0;
        Instance.CanvasGroup.interactable = enable;
        Instance.CanvasGroup.blocksRaycasts = enable;
    }
}
