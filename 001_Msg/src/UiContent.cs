/*
 * Pointer handler base whose Selected flag flips on each pointer release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UiContent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// 選択状態
    /// </summary>
    protected bool Selected = false;
    /// <summary>
    /// Empty, but Unity delivers pointer-up only to objects that also handle pointer-down.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        return;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Selected = ! Selected;
    }
}
