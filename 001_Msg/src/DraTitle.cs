using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Title page. Its Start button (ChangePageButtonManager) goes to the main menu; with "?scene=S"
/// Start loads scene S instead, and on DraMainGame opens the board's page, as
/// TalentDevelopConfirm.GoGame does: the way back into a saved training run.
/// </summary>
public class DraTitle : Page
{
    public override void OnActivatePage(PageOption opt)
    {
        var scene = opt.GetStringParam("scene", null);
        if (scene != null)
        {
            var start = GetComponent<ChangePageButtonManager>()._button.onClick;
            start.RemoveAllListeners();
            start.AddListener(() => StartCoroutine(LoadSceneAsync(scene)));
        }
    }

    public IEnumerator LoadSceneAsync(string target)
    {
        Browser.ShowModal("LoadingModal");
        yield return SceneManager.LoadSceneAsync(target);
        LoadingModal.Instance.DoClose();
        if (target == "DraMainGame")
        {
            Browser.GoTo("TalentPlanGame", new PageOption
            {
                Fade = true,
                ClearHistory = true
            });
        }
    }
}
