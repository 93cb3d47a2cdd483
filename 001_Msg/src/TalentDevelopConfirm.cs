/*
 * A confirmation modal whose result starts as false. Cancel only closes it, while Ok sets the
 * result to true, calls ClearIkuseiData on the user data and loads the DraMainGame scene. Loading
 * runs in a coroutine guarded by isOnLoadingScene, so a second press during a load starts nothing.
 */
using DraIkuseiEnums;
using I2.Loc;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TalentDevelopConfirm : Modal
{
    public SimpleGamePadCatcher SGPC;

    protected bool isOnLoadingScene;

    public override void OnActivateWidget(ModalOption Option)
    {
        ModalResult = false;
    }

    public void Cancel()
    {
        SGPC.LockGamePadInputAndClearSelect();
        Close();
    }

    public void Ok()
    {
        SGPC.LockGamePadInputAndClearSelect();
        if (!isOnLoadingScene)
        {
            ModalResult = true;
            MonoSingleton<DRAUserData>.Instance.ClearIkuseiData();
            GoGame("DraMainGame");
        }
    }

    public void GoGame(string target)
    {
        SGPC.LockGamePadInputAndClearSelect();
        if (!isOnLoadingScene)
        {
            // The coroutine is started by its method name, so renaming LoadSceneAsync breaks this
            // call.
            StartCoroutine("LoadSceneAsync", target);
        }
    }

    public IEnumerator LoadSceneAsync(string target)
    {
        isOnLoadingScene = true;
        Browser.ShowModal("LoadingModal");
        // After the loading modal is shown and half a second has passed, the load is polled every
        // 0.15 seconds until done. The loading modal is then closed, the TalentPlanGame page opens
        // for the main game scene, and this modal and SelectBaseCharacterModal are closed by name.
        yield return new WaitForSeconds(0.5f);
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(target);
        
        while (!asyncLoad.isDone)
        {
            yield return new WaitForSeconds(0.15f);
        }
        LoadingModal.Instance.DoClose();

        if(target == "DraMainGame")
        {
            Browser.GoTo("TalentPlanGame", new PageOption
            {
                Fade = true,
                ClearHistory = true
            });
        }

        isOnLoadingScene = false;
        Browser.CloseModal("SelectBaseCharacterModal");
        Browser.CloseModal("TalentDevelopConfirm");
    }
}
