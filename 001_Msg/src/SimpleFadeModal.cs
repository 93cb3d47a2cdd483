/*
 * Plays one alpha tween on a canvas group as a modal, with the Duration parameter (default 0.5
 * seconds) setting its length and the SimpleFadeType parameter (default 0) choosing its target and
 * easing. Every type except In_NotCloseModla closes the modal with result 1 when its tween
 * completes.
 */
using DG.Tweening;
using DraIkuseiEnums;
using UnityEngine;

public class SimpleFadeModal : Modal
{
    public CanvasGroup canvasGroup;

    public override void OnActivateWidget(ModalOption Option)
    {
        float floatParam = Option.GetFloatParam("Duration", 0.5f);
        // Each type starts from alpha 0, and only Out raises it to 1 before fading down. A type
        // value that matches no case leaves the group invisible and the modal open.
        canvasGroup.alpha = 0f;
        switch ((SimpleFadeType)Option.GetIntParam("SimpleFadeType", 0))
        {
            case SimpleFadeType.InOut:
                DOTween.To(() => canvasGroup.alpha, delegate (float x)
                {
                    canvasGroup.alpha = x;
                }, 1f, floatParam).SetEase(Ease.InOutBack).OnComplete(delegate
                {
                    CloseModal();
                });
                break;
            case SimpleFadeType.In:
                DOTween.To(() => canvasGroup.alpha, delegate (float x)
                {
                    canvasGroup.alpha = x;
                }, 1f, floatParam).SetEase(Ease.InOutQuart).OnComplete(delegate
                {
                    CloseModal();
                });
                break;
            case SimpleFadeType.Out:
                canvasGroup.alpha = 1f;
                DOTween.To(() => canvasGroup.alpha, delegate (float x)
                {
                    canvasGroup.alpha = x;
                }, 0f, floatParam).SetEase(Ease.InOutQuart).OnComplete(delegate
                {
                    CloseModal();
                });
                break;
            // No completion callback is set, so the modal stays open at full alpha until something
            // else closes it.
            case SimpleFadeType.In_NotCloseModla:
                DOTween.To(() => canvasGroup.alpha, delegate (float x)
                {
                    canvasGroup.alpha = x;
                }, 1f, floatParam).SetEase(Ease.InOutQuart);
                break;
        }
    }

    public void CloseModal()
    {
        ModalResult = 1;
        Close();
    }
}
