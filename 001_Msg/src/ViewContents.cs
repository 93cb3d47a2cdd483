using UnityEngine;

/// <summary>
/// Fades a view's contents through its CanvasGroup: Show to alpha 1, Hide to exactly 0 over
/// FadeTime seconds; DeActivateUi hides at once.
/// </summary>
public class ViewContents : MonoBehaviour
{
    public CanvasGroup CanvasGroup;
    public float FadeTime = 0.2f;

    float target_;

    void Awake()
    {
        if (CanvasGroup == null)
        {
            CanvasGroup = GetComponent<CanvasGroup>();
            if (CanvasGroup == null) CanvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
        target_ = CanvasGroup.alpha;
    }

    public void Show()
    {
        target_ = 1f;
    }

    public void Hide()
    {
        target_ = 0f;
    }

    public void DeActivateUi()
    {
        target_ = 0f;
        CanvasGroup.alpha = 0f;
    }

    void Update()
    {
        var step = FadeTime > 0f ? Time.deltaTime / FadeTime : 1f;
        CanvasGroup.alpha = Mathf.MoveTowards(CanvasGroup.alpha, target_, step);
    }
}
