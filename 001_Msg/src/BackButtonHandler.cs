using System;

/// <summary>
/// Offers a view child's back action to the app frame on the frames its predicate allows.
/// </summary>
public class BackButtonHandler
{
    GameViewState state_;
    Mergeable<Action> action_;
    Predicate<Msg.UpdateFrame> canClick_;

    public void Init(GameViewState state, Mergeable<Action> action, Predicate<Msg.UpdateFrame> canClick)
    {
        state_ = state;
        action_ = action;
        canClick_ = canClick;
    }

    public void UpdateAction(Msg.UpdateFrame mes)
    {
        state_.AppBrowserState.ShowBackButton = canClick_(mes) ? action_ : Mergeable.Inherit<Action>();
    }
}
