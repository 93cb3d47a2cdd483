/*
 * Runs the main menu: on activation it shows three coin balances from DRACoinManager and binds the
 * gamepad's default button. Each handler locks gamepad input and navigates with a fade and a
 * cleared history. Only the talent plan, battle and shop handlers play a sound and check
 * onChanging, so repeated presses on them navigate once; the other handlers have no such guard.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.UI;

public class DraMenu : Page
{
    public TextMeshProUGUI MonokumaShirubaCoin;
    public TextMeshProUGUI MonokumaKiniroCoin;
    public TextMeshProUGUI MonomiCoin;
    public Button defaultSelectButton;
    public SimpleGamePadCatcher SGPC;
    /// <summary>
    /// Set true by the first guarded navigation; while it is true, the guarded handlers return
    /// early.
    /// </summary>
    public bool onChanging;
    /// <summary>
    /// Yields once, so page loading finishes after one frame.
    /// </summary>
    public override IEnumerator OnLoadPage(PageOption opt)
    {
        yield return null;
    }
    public override void OnActivatePage(PageOption opt)
    {
        MonokumaShirubaCoin.text = DRACoinManager.Instance.GetDataByEnum<CoinType>(CoinType.Monokuma).ToString();
        MonokumaKiniroCoin.text = DRACoinManager.Instance.GetDataByEnum<CoinType>(CoinType.GoldMonokuma).ToString();
        MonomiCoin.text = DRACoinManager.Instance.GetDataByEnum<CoinType>(CoinType.Monomi).ToString();
        SGPC.BindDefaultButtonAndAutoSelect(defaultSelectButton,0.65f);
    }

    #region OnClickEvent

    /// <summary>
    /// Input is locked before the onChanging check, so a repeated press still locks input even
    /// though it does not navigate.
    /// </summary>
    public void GoToTalentPlanMenu()
    {
        SGPC.LockGamePadInput();
        if (onChanging) return;
        onChanging = true;
        AudioSystem.PlaySe("V3_SE_001");
        Browser.GoTo("TalentPlanMenu", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void GoToBattle()
    {
        SGPC.LockGamePadInput();
        if (onChanging) return;
        onChanging = true;
        AudioSystem.PlaySe("V3_SE_001");
        Browser.GoTo("DraBattleMenu", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void GoToShop()
    {
        SGPC.LockGamePadInput();
        if (onChanging) return;
        onChanging = true;
        AudioSystem.PlaySe("V3_SE_001");
        Browser.GoTo("DraVendingPage", new PageOption()
        {
            Fade = true,
            ClearHistory = true
        });
    }

    /// <summary>
    /// Unguarded: no onChanging check and no sound before navigating.
    /// </summary>
    public void GoToOption()
    {
        SGPC.LockGamePadInput();
        Browser.GoTo("DraOption", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void GoToEventGallery()
    {
        SGPC.LockGamePadInput();
        Browser.GoTo("DraEventGalleryMenu", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void GoToUsamiFollower()
    {
        SGPC.LockGamePadInput();
        Browser.GoTo("DraUsamiFollower", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void BackToTitle()
    {
        SGPC.LockGamePadInput();
        Browser.GoTo("DraTitle", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }
    #endregion
}
