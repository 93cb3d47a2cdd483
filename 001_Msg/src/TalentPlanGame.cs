using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Board page of a training run: shows turns, coins and the character's status, and holds the
/// player's operations (dice, cards, status, rest). Ends the run when no turn is left.
/// </summary>
public class TalentPlanGame : Page
{
    public static TalentPlanGame Instance;

    public TextMeshProUGUI TurnText;
    public TextMeshProUGUI LevelText;
    public TextMeshProUGUI HpText;
    public TextMeshProUGUI ExpText;
    public TextMeshProUGUI CoinText;
    public CanvasGroup OperationsCanvasGroup;

    private bool isGameEnd;

    public override IEnumerator OnLoadPage(PageOption opt)
    {
        Instance = this;
        // The board and its player are built by MapDataLoader when the scene starts.
        yield return new WaitUntil(() => DRAGameMaster.Instance != null && DRAGameMaster.Instance.Player != null);
    }

    public override void OnActivatePage(PageOption opt)
    {
        Instance = this;
        isGameEnd = false;
        ResetOperationsUi();
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void UpdateAllUi()
    {
        UpdateCharacterStatus();
        UpdateTurnInfo();
        CoinText.text = DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei).ToString();
    }

    public void UpdateCharacterStatus()
    {
        var property = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullProperty(true);
        LevelText.text = string.Format("Lv.{0}", property.GetLv());
        HpText.text = string.Format("{0}/{1}", property.GetCurrentHp(), property.GetHp());
        ExpText.text = property.GetExp().ToString();
    }

    /// <summary>
    /// Shows the turns left; at 0 the run ends on the status screen in its end mode.
    /// </summary>
    public void UpdateTurnInfo()
    {
        TurnText.text = DRAGameMaster.Instance.RemainTurn.ToString();
        if (DRAGameMaster.Instance.RemainTurn <= 0 && !isGameEnd)
        {
            isGameEnd = true;
            HideOperations();
            Browser.ShowModal("CharacterStatusModal?IsGameEnd=true");
        }
    }

    public void GoThrowDice()
    {
        HideOperations();
        Browser.ShowModal("ThrowDiceModal").Then(res =>
        {
            // -1 is a cancelled throw; the operations come back at once.
            if (res is int result && result == -1)
                ShowOperations();
        });
    }

    /// <summary>
    /// Passes the steps left to the open dice dialog; isBacking skips its zero check. With no
    /// dialog open, a finished move gives the operations back.
    /// </summary>
    public void UpdateMoveAmount(int moveAmount, bool isBacking = false)
    {
        if (ThrowDiceModal.Instance != null)
        {
            ThrowDiceModal.Instance.UpdateMoveAmount(moveAmount, isBacking);
        }
        else if (moveAmount == 0 && !isBacking)
        {
            ResetOperationsUi();
        }
    }

    public void HideOperations()
    {
        OperationsCanvasGroup.alpha = 0f;
        OperationsCanvasGroup.interactable = false;
        OperationsCanvasGroup.blocksRaycasts = false;
    }

    /// <summary>
    /// Back to choosing an operation: closes the dice dialog, centres the camera on the player
    /// and refreshes the page.
    /// </summary>
    public void ResetOperationsUi()
    {
        if (ThrowDiceModal.Instance != null)
        {
            ThrowDiceModal.Instance.DoClose();
        }
        CameraBackToCharacter();
        UpdateAllUi();
        if (!isGameEnd)
            ShowOperations();
    }

    /// <summary>
    /// The character falls asleep and loses a turn.
    /// </summary>
    public void DoSleepAction()
    {
        DRAGameMaster.Instance.Player.AnimationManager.DoSad();
        DRAGameMaster.Instance.CostGameTurn();
        UpdateAllUi();
    }

    public void ChangeCameraToTopDown()
    {
        DRAGameMaster.Instance.RemoveCameraFollowerFromCharacter();
        DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeState(MainGameCameraStateMachine.MainGameCameraState.TopdownExploreMap);
        DRAGameMaster.Instance.isAllowCameraMove = true;
    }

    public void CameraBackToCharacter()
    {
        DRAGameMaster.Instance.DoResetCameraPosition();
    }

    public void OpenCardBag()
    {
        Browser.ShowModal("CardItemBackpackModal");
    }

    public void OpenCharacterStatus()
    {
        Browser.ShowModal("CharacterStatusModal");
    }

    /// <summary>
    /// The player finishes the run before the turns are used up.
    /// </summary>
    public void EndGame()
    {
        DRAGameMaster.Instance.GameEnd();
    }

    private void ShowOperations()
    {
        OperationsCanvasGroup.alpha = 1f;
        OperationsCanvasGroup.interactable = true;
        OperationsCanvasGroup.blocksRaycasts = true;
    }
}
