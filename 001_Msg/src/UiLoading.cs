/*
 * A loading overlay reached through the static Instance set in Awake. SetEnable shows or hides it,
 * and FillBar updates the bar and the percentage text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class UiLoading : MonoBehaviour
{
    public static UiLoading Instance;
    public CanvasGroup CanvasGroup;
    public Image Bar;
    public TextMeshProUGUI Progress;

    void Awake()
    {
        Instance = this;
    }

    public static void SetEnable(bool enable)
    {
        Instance.CanvasGroup.alpha = (enable) ? 1 : 0;
        Instance.CanvasGroup.interactable = enable;
        Instance.CanvasGroup.blocksRaycasts = enable;
    }

    public static void FillBar(float progress, float complete = 100)
    {
        // The text is capped at 100 and truncated. For example, 45 of 60 shows 75%, and 150 of 100
        // shows 100%. fillAmount gets the plain ratio, 0.75 in the first case.
        float nowProgress = Mathf.Min((progress / complete) * 100, 100);
        Instance.Progress.SetText(string.Format("{0}%", (int)nowProgress));
        Instance.Bar.fillAmount = progress / complete;
    }
}
