/*
 * Shows a row of fragment buttons and, when one is picked, hides the choice, runs a dice-throw
 * modal and awards the rolled count times a power value to the matching fragment type.
 * OnActivateWidget reads the power from the modal option, wires every button to SelectFragment
 * with its own index and gives the first button gamepad focus. ThrowDice is a coroutine that polls
 * a flag set by the dice modal's result callback, then stores the fragments and shows a message.
 * After a one-second pause the Enter action becomes the close path, and DoClose is the step that
 * sets the result to -1 and closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class AbilityMasuEventModal : Modal
{
    public List<Button> FragmentButtons = new List<Button>();
    public GameObject FragmentContainer;
    public GameObject MessageContainer;
    public TextMeshProUGUI Message;
    public GameObject CloseButton;

    [TextArea] public string messageText;

    public SimpleAnimplayer SAplayer;

    public SimpleGamePadCatcher SGPC;

    public int GetFragmentPower = 1;

    public override void OnActivateWidget(ModalOption Option)
    {
        // When the option has no "FragmentPower" entry the power falls back to 1, so the award
        // equals the dice roll.
        GetFragmentPower = Option.GetIntParam("FragmentPower", default_value: 1);
        Message.text = messageText;
        for (int i = 0; i < FragmentButtons.Count; i++)
        {
            // Copies the loop index so each lambda captures its own value; capturing i itself
            // would make every button pass FragmentButtons.Count once the loop has finished.
            var target = i;
            FragmentButtons[i].onClick.AddListener(() =>
                {
                    SelectFragment(target);
                }
            );

            if (i == 0)
            {
                SGPC.BindDefaultButtonAndAutoSelect(FragmentButtons[i], 0.65f);
            }
        }
    }

    /// <summary>
    /// The index is used directly on the three-entry arrays in ThrowDice, so only values 0 to 2
    /// work; a fourth button would throw there.
    /// </summary>
    public void SelectFragment(int resut)
    {
        FragmentContainer.SetActive(false);
        MessageContainer.SetActive(false);
        StartCoroutine(ThrowDice(resut));
    }


    public IEnumerator ThrowDice(int result) {
        SGPC.LockGamePadInputAndClearSelect(true);
        // The name array and the type array below are parallel: one index selects both the text
        // and the FragmentType.
        string[] fragmentName = new string[]
        {
            "才能のカケラ（赤）",
            "才能のカケラ（青）",
            "才能のカケラ（緑）"
        };
        FragmentType[] types = new FragmentType[]
        {
            FragmentType.Red,
            FragmentType.Blue,
            FragmentType.Green
        };
        int DiceResult = 1;
        // These dice settings reach the dice modal only through the option's Param.
        ThrowDiceContorl control = new ThrowDiceContorl()
        {
            MinNumber = 3,
            MaxNumber = 7,
            Power = 1
        };
        // Cleared inside the Then callback; WaitUntil below keeps the coroutine paused until the
        // dice modal reports its number.
        bool doWait = true;
        Browser
            .ShowModal<int>("ThrowDiceModal?SpcialThrow=true", new ModalOption() { Param = control })
            .Then(spc_res =>
            {
                DiceResult = spc_res;
                doWait = false;
            });
        yield return new WaitUntil(() => !doWait);
        // Example: a roll of 5 with a power of 2 gives 10 fragments.
        int getFragment = DiceResult * GetFragmentPower;
        DRACoinManager.Instance.AddDataByEnum<FragmentType>(types[result], getFragment);
        Message.text = $"{fragmentName[result]}は{getFragment}個を取得しました。";
        MessageContainer.SetActive(true);

        // Close input becomes available only after this one-second delay.
        yield return new WaitForSeconds(1.0f);
        SGPC.Enter_ButtonDownAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_001");
            PlayClose();
        };
        CloseButton.SetActive(true);

    }
    public void PlayClose()
    {
        SGPC.LockGamePadInputAndClearSelect(true);
        this.SAplayer.PlayRandomAnimOnEnd();
    }

    public void DoClose()
    {
        // -1 is the result this modal reports when it closes.
        ModalResult = -1;
        base.Close();
    }

}
