/*
 * A list button whose highlighted look is set by hand. ButtonListManager calls Select and Deselect
 * to show the cursor position. Depending on Transition, they switch the image between its
 * highlighted and normal color or sprite.
 */
using UnityEngine.UI;
using Msg;

public class DrsGuiButton : DrsBaseButton, IUiButton
{
    /// <summary>
    /// Chooses which visual Select and Deselect change. It is read separately from the Button's own
    /// transition setting.
    /// </summary>
    public Selectable.Transition Transition;

    public void Select()
    {
        switch (Transition)
        {
            case Selectable.Transition.ColorTint:
                Button.image.color = Button.colors.highlightedColor;
                break;
            case Selectable.Transition.SpriteSwap:
                Button.image.overrideSprite = Button.spriteState.highlightedSprite;
                break;
            // Any other transition leaves the image unchanged.
            default:
                break;
        }
    }
    public void Deselect()
    {
        switch (Transition)
        {
            case Selectable.Transition.ColorTint:
                Button.image.color = Button.colors.normalColor;
                break;
            case Selectable.Transition.SpriteSwap:
                // Clearing the override brings back the image's own sprite.
                Button.image.overrideSprite = null;
                break;
            default:
                break;
        }
    }

    protected override bool Enabled(UpdateFrame mes)
    {
        return true;
    }
}
