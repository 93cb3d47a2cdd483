/*
 * Serves as a base for view components that hand their back-button behaviour to a
 * BackButtonHandler. Init passes the subclass's action and click predicate to it once, and
 * updateBackButton forwards each frame message to it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class GameViewChild : MonoBehaviour 
{
    BackButtonHandler backButtonHandler_ = new BackButtonHandler();

    public void Init(GameViewState gameViewState)
    {
        backButtonHandler_.Init(gameViewState, getBackButtonAction(), getCanClickBackButton());
    }

    protected void updateBackButton(Msg.UpdateFrame mes)
    {
        backButtonHandler_.UpdateAction(mes);
    }

    //
    // Abstraction
    //
    protected abstract Predicate<Msg.UpdateFrame> getCanClickBackButton();
    protected abstract Mergeable<Action> getBackButtonAction();
}
