using System;

/// <summary>
/// What a game view asks of the app frame (back, exit, next and menu buttons, curtain). AppBrowser
/// merges the states of the active views; an Inherit value leaves the decision to the others.
/// </summary>
public class AppBrowserState
{
    public Mergeable<Action> ShowBackButton = Mergeable.Inherit<Action>();
    public Mergeable<bool> ShowExitButton = Mergeable.Inherit<bool>();
    public Mergeable<bool> ShowNextButton = Mergeable.Inherit<bool>();
    public Mergeable<bool> ShowMenuButton = Mergeable.Inherit<bool>();
    public bool ShowCurtain;
}
