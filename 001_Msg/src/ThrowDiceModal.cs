/*
 * Runs the dice throw modal in two modes chosen by the SpcialThrow option. A special throw rolls
 * within a ThrowDiceContorl range, multiplies by its power, returns the value as ModalResult and
 * destroys itself once the dice fades out. A normal throw is allowed only when the game master has
 * no moves left. It stores the roll as canMoveAmount, shows the moves remaining and, after the
 * dice animation ends, switches the camera to the top explore view. The SkipThrowDice option
 * enters that explore state at once with the existing move amount.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Roll settings for a special throw: the upper bound is exclusive, so the defaults give 1 to 6,
/// and Power multiplies the roll.
/// </summary>
public class ThrowDiceContorl
{
    public int MinNumber = 1;
    public int MaxNumber = 7;
    public int Power = 1;
}

public class ThrowDiceModal : Modal
{
    public static ThrowDiceModal Instance;
    public GameObject MoveAbleContainer;

    public GameObject ExploreMapContainer;

    public CanvasGroup DiceCanvasGroup;

    public CanvasGroup CancelDiceCanvasGroup;

    public CanvasGroup YesNoCanvasGroup;

    public CanvasGroup MessageCanvasGroup;

    public Button DiceButton;

    public TextMeshProUGUI DiceNumberText;

    public DiceSimpleEvent Dice;

    public bool isSpcialThrow;

    public bool isSkipThrowDice;

    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        isSpcialThrow = Option.GetBoolParam("SpcialThrow", false);
        isSkipThrowDice = Option.GetBoolParam("SkipThrowDice", false);
        // ForaceThrow only decides whether a normal throw shows the cancel option.
        bool boolParam = Option.GetBoolParam("ForaceThrow", false);
        SGPC.BindDefaultButtonAndAutoSelect(DiceButton, 0.65f);
        if (isSpcialThrow)
        {
            AudioSystem.SetAroundBgm("V3_SE_150");
            AudioSystem.PlayAroundBgm();
            ThrowDiceContorl contorl = new ThrowDiceContorl();
            // A ThrowDiceContorl passed in Option.Param replaces the defaults.
            if (Option.Param != null)
            {
                contorl = (ThrowDiceContorl)Option.Param;
            }
            DiceButton.onClick.AddListener(delegate
            {
                ThrowDiceWithResultAndPower(GetDiceResult(contorl.MinNumber, contorl.MaxNumber), contorl.Power);
            });
            // Earlier end-of-animation listeners are removed, so only this activation's handler
            // runs.
            Dice.AnimationEndEvent.RemoveAllListeners();
            Dice.AnimationEndEvent.AddListener(delegate
            {
                SetDiceResultNumber();
                // The special modal resolves OnClose with ModalResult, the roll, and destroys its
                // GameObject rather than going through Close.
                Dice.FadeOutEvent.AddListener(delegate
                {
                    OnClose.Resolve(ModalResult);
                    Object.Destroy(base.gameObject);
                });
            });
            hideCanvasGroup(CancelDiceCanvasGroup);
        }
        else
        {
            // Instance is set only for normal throws.
            Instance = this;
            if (!isSkipThrowDice)
            {
                // Cancel closes the modal with result -1 through DoCancel; ThrowDice clears this
                // action once the roll starts.
                SGPC.Cancel_ButtonDownAction = delegate
                {
                    SGPC.LockGamePadInputAndClearSelect();
                    AudioSystem.PlaySe("V3_SE_004");
                    DoCancel();
                };
                AudioSystem.SetAroundBgm("V3_SE_150");
                AudioSystem.PlayAroundBgm();
                DRAGameMaster.Instance.ExitCameraMoveMode();
                DiceButton.onClick.AddListener(delegate
                {
                    ThrowDice();
                });
                Dice.AnimationEndEvent.RemoveAllListeners();
                Dice.AnimationEndEvent.AddListener(delegate
                {
                    MoveAbleContainer.SetActive(value: true);
                    SetDiceResultNumber();
                    DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalExploreTopViewAfterThrowDice();
                    DRAGameMaster.Instance.isAllowCameraMove = true;
                    ExploreMapContainer.SetActive(value: true);
                    SGPC.UnlockGamePadInput();
                    SGPC.Y_ButtonDownAction = delegate
                    {
                        AudioSystem.PlaySe("V3_SE_001");
                        CameraBackToCharacter();
                    };
                });
                if (!boolParam)
                {
                    showCanvasGroup(CancelDiceCanvasGroup);
                }
            }
            else
            {
                // Skip mode uses canMoveAmount without rolling: the dice button is hidden and the
                // explore state is entered at once.
                DRAGameMaster.Instance.ExitCameraMoveMode();
                DiceCanvasGroup.interactable = false;
                UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount);
                MoveAbleContainer.SetActive(value: true);
                DiceButton.gameObject.SetActive(value: false);
                SetDiceResultNumber();
                DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalExploreTopViewAfterThrowDice();
                DRAGameMaster.Instance.isAllowCameraMove = true;
                ExploreMapContainer.SetActive(value: true);
                SGPC.UnlockGamePadInput();
                SGPC.Y_ButtonDownAction = delegate
                {
                    AudioSystem.PlaySe("V3_SE_001");
                    CameraBackToCharacter();
                };
            }
        }
        // Both modes end here: the dice group appears and the dice plays its fade-in trigger and
        // then its idle trigger.
        showCanvasGroup(DiceCanvasGroup);
        Dice.SetAnimationTriggerName("DoFadeIn");
        Dice.SetAnimationTriggerName("DoThrowIdle");
    }

    public void ThrowDice()
    {
        // A roll is refused while moves remain, so the move count is replaced only after it has
        // been used up.
        if (DRAGameMaster.Instance.canMoveAmount > 0)
        {
            return;
        }
        SGPC.Cancel_ButtonDownAction = null;
        SGPC.LockGamePadInput();
        AudioSystem.StopAroundBgm();
        AudioSystem.PlaySe("V3_SE_163");
        int diceResult = GetDiceResult();
        // DebugDicepower multiplies the roll. Unless isLockDiceResult is set, the debug result and
        // power reset to 0 and 1 after each throw, so a forced 3 with power 2 gives 6 only once.
        diceResult *= DRAGameMaster.Instance.DebugDicepower;
        if (!DRAGameMaster.Instance.isLockDiceResult)
        {
            DRAGameMaster.Instance.DebugDiceResult = 0;
            DRAGameMaster.Instance.DebugDicepower = 1;
        }
        Dice.SetAnimationTriggerName("DoThrowDice");
        DiceCanvasGroup.interactable = false;
        UpdateMoveAmount(diceResult);
        hideCanvasGroup(CancelDiceCanvasGroup);
        DRAGameMaster.Instance.lastThrowDiceNumber = diceResult;
        DRAGameMaster.Instance.canMoveAmount = diceResult;
        Debug.Log(diceResult);
    }

    private int GetDiceResult()
    {
        // A positive DebugDiceResult replaces the random roll.
        if (DRAGameMaster.Instance.DebugDiceResult > 0)
        {
            return DRAGameMaster.Instance.DebugDiceResult;
        }
        // The upper bound is exclusive, so this rolls 1 to 6.
        return Random.Range(1, 7);
    }

    private int GetDiceResult(int min, int max)
    {
        if (DRAGameMaster.Instance.DebugDiceResult > 0)
        {
            return DRAGameMaster.Instance.DebugDiceResult;
        }
        // The bounds are clamped to a minimum of 1 and an exclusive maximum of 7, so min 0 and max
        // 10 give 1 to 6.
        return Random.Range(Mathf.Max(min, 1), Mathf.Min(max, 7));
    }

    public void ThrowDiceWithResultAndPower(int diceResult, int power = 1)
    {
        SGPC.LockGamePadInput();
        AudioSystem.StopAroundBgm();
        AudioSystem.PlaySe("V3_SE_163");
        int modalResult = diceResult;
        // The special result is the roll times the power, so 4 with power 2 gives 8; canMoveAmount
        // is not touched.
        modalResult *= power;
        ModalResult = modalResult;
        Dice.SetAnimationTriggerName("DoThrowDice");
        DiceCanvasGroup.interactable = false;
        hideCanvasGroup(CancelDiceCanvasGroup);
    }

    public void SetDiceResultNumber()
    {
        if (!isSpcialThrow)
        {
            // Normal throws show the stored move count and refresh the direction hint from the
            // player's current square.
            Dice.ChangeDiceNumber(DRAGameMaster.Instance.canMoveAmount);
            DRAGameMaster.Instance.Player.moveDirectionHint.CheckNewStopMasuAndShowDirection(DRAGameMaster.Instance.Player.currentStopMasu);
        }
        else
        {
            Dice.ChangeDiceNumber((int)ModalResult);
        }
    }

    public void UpdateMoveAmount(int currentMoveAmount, bool skipZeroCheck = false)
    {
        DiceNumberText.text = string.Format("残り　<color=yellow>{0}</color>マス", currentMoveAmount);
        if (currentMoveAmount == 0 && !skipZeroCheck)
        {
            // At zero moves left, the page's ResetOperationsUi runs by name after 2 seconds;
            // skipZeroCheck prevents that.
            TalentPlanGame.Instance.Invoke("ResetOperationsUi", 2f);
        }
    }

    public void ChangeCameraToTopDown()
    {
        TalentPlanGame.Instance.ChangeCameraToTopDown();
    }

    public void CameraBackToCharacter()
    {
        TalentPlanGame.Instance.CameraBackToCharacter();
    }

    public void DoClose()
    {
        // Camera movement is turned off before the modal closes.
        DRAGameMaster.Instance.isAllowCameraMove = false;
        Close();
    }

    public void DoCancel()
    {
        AudioSystem.StopAroundBgm();
        hideCanvasGroup(CancelDiceCanvasGroup);
        ModalResult = -1;
        DoClose();
    }

    /// <summary>
    /// Alpha, interactable and blocksRaycasts change together, so a hidden group neither shows nor
    /// takes input.
    /// </summary>
    private void hideCanvasGroup(CanvasGroup target)
    {
        target.alpha = 0f;
        target.interactable = false;
        target.blocksRaycasts = false;
    }

    private void showCanvasGroup(CanvasGroup target)
    {
        target.alpha = 1f;
        target.interactable = true;
        target.blocksRaycasts = true;
    }
}
