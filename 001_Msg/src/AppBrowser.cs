/*
 * Each frame rebuilds the app frame's buttons and curtain from the game views under ViewHolder.
 * GameUpdate(UpdateFrame) starts from an empty AppBrowserState, folds in the state of every active
 * view, keeps the result in state_ and shows or hides each button object from it. IsBackButton and
 * OnBackButtonClick read that same stored state, so they act on the latest frame's merge. A
 * CurtainStatus message changes only the curtain, and that lasts until the next UpdateFrame
 * rebuilds the state.
 */
using System;
using UnityEngine;

/// <summary>
/// The app frame around the game views under ViewHolder. Each UpdateFrame it merges the
/// AppBrowserState of the active views into its buttons; the back key runs the merged back action.
/// </summary>
public class AppBrowser : MonoSingleton<AppBrowser>
{
    public GameObject ViewHolder;
    public GameObject BackButton;
    public GameObject ExitButton;
    public GameObject NextButton;
    public GameObject MenuButton;
    public GameObject Curtain;

    AppBrowserState state_ = new AppBrowserState();

    public AppBrowserState State
    {
        get { return state_; }
    }

    public static Action DefaultBackAction()
    {
        return () => SerializedMonoSingleton<GameManager>.Instance.VirtualInputManager.PushCancel();
    }

    public void GameUpdate(Msg.UpdateFrame mes)
    {
        var merged = new AppBrowserState();
        // Passing true also finds views on inactive objects, so the view's own Active flag is what
        // filters them.
        foreach (var view in ViewHolder.GetComponentsInChildren<IGameView>(true))
        {
            var s = view.GetState();
            if (!s.Active) continue;
            merged.ShowBackButton = Mergeable.Merge(merged.ShowBackButton, s.AppBrowserState.ShowBackButton);
            merged.ShowExitButton = Mergeable.Merge(merged.ShowExitButton, s.AppBrowserState.ShowExitButton);
            merged.ShowNextButton = Mergeable.Merge(merged.ShowNextButton, s.AppBrowserState.ShowNextButton);
            merged.ShowMenuButton = Mergeable.Merge(merged.ShowMenuButton, s.AppBrowserState.ShowMenuButton);
            // The curtain shows if any active view asks for it.
            merged.ShowCurtain |= s.AppBrowserState.ShowCurtain;
        }
        // The state is replaced every frame, so a request lapses as soon as its view stops asking
        // or goes inactive.
        state_ = merged;
        setActive(BackButton, IsBackButton());
        setActive(ExitButton, merged.ShowExitButton.Value);
        setActive(NextButton, merged.ShowNextButton.Value);
        setActive(MenuButton, merged.ShowMenuButton.Value);
        setActive(Curtain, merged.ShowCurtain);
    }

    public void GameUpdate(Msg.CurtainStatus mes)
    {
        state_.ShowCurtain = mes.IsShowCurtain;
        setActive(Curtain, mes.IsShowCurtain);
    }

    public bool IsBackButton()
    {
        // The back button appears only when the merged back action is non-null.
        return state_.ShowBackButton.Value != null;
    }

    public void OnBackButtonClick()
    {
        // With no merged action, a click does nothing.
        state_.ShowBackButton.Value?.Invoke();
    }

    static void setActive(GameObject obj, bool active)
    {
        // Unassigned button objects are skipped rather than throwing.
        if (obj != null) obj.SetActive(active);
    }
}
