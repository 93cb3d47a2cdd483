/*
 * A configurable yes/no modal. Callers pass a YesNoDialogueOption as ModalOption.Param.
 * OnActivateWidget copies it and sets up the Square or Rectangle window: which buttons show,
 * gamepad default focus, an optional size and the message. Yes or No stores ModalResult, sets
 * isPlayingEnd so later presses are ignored, and starts a closing animation. DoClose does the
 * actual Close.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class YesNoDialogueOption {
    public bool UseBackGround;
    public bool OnlyYes;
    public bool UseFullScreenButton;
    public YesNoWindowType yesNoWindowType;
    public YesNoSzieType UesSizeMockup = YesNoSzieType.None;
    public string Message = "";

    /// <summary>
    /// Copies every field, so the modal works on its own copy of the caller's option.
    /// </summary>
    public void Set(YesNoDialogueOption newValue) {
        this.UseBackGround = newValue.UseBackGround;
        this.yesNoWindowType = newValue.yesNoWindowType;
        this.UseFullScreenButton = newValue.UseFullScreenButton;
        this.OnlyYes = newValue.OnlyYes;
        this.UesSizeMockup = newValue.UesSizeMockup;
        this.Message = newValue.Message;
    }

}


public class YesNoDialogueModal : Modal
{
    [Serializable]
    public class YesNoDialogueBase {
        public Image blackGround;
        public RectTransform Base;
        public TextMeshProUGUI Message;
        public Button YesButton;
        public Button NoButton;
    }

    public Button FullScreenButton;
    public YesNoDialogueBase Square;
    public YesNoDialogueBase Rectangle;
    /// <summary>
    /// The window chosen for the current activation.
    /// </summary>
    YesNoDialogueBase CurrentWindowType;

    public SimpleAnimplayer SAplayer;
    public bool isPlayingEnd;

    public SimpleGamePadCatcher SGPC;
    public override void OnActivateWidget(ModalOption Option)
    {
        // Both windows start hidden, so only the chosen one is shown.
        Square.Base.gameObject.SetActive(false);
        Rectangle.Base.gameObject.SetActive(false);
        if (Option.Param != null)
        {
            YesNoDialogueOption yesNoOption = new YesNoDialogueOption();
            // Param must be a YesNoDialogueOption, because Set reads its fields directly.
            yesNoOption.Set(Option.Param as YesNoDialogueOption);
            Debug.Log((Option.Param as YesNoDialogueOption).yesNoWindowType.ToString());
            Debug.Log(yesNoOption.yesNoWindowType.ToString());
            switch (yesNoOption.yesNoWindowType)
            {
                case YesNoWindowType.Square:
                    CurrentWindowType = Square;
                    break;
                case YesNoWindowType.Rectangle:
                    CurrentWindowType = Rectangle;
                    break;
                // Any other window type keeps the CurrentWindowType left from an earlier
                // activation.
                default:
                    break;
            }
            CurrentWindowType.Base.gameObject.SetActive(true);
            CurrentWindowType.blackGround.enabled = yesNoOption.UseBackGround;
            if (yesNoOption.OnlyYes)
            {
                CurrentWindowType.NoButton.gameObject.SetActive(false);
            }

            // Full-screen mode hides both buttons, gives focus to one screen-wide button, and
            // resets the message parent's size delta and position to zero.
            if (yesNoOption.UseFullScreenButton)
            {
                CurrentWindowType.NoButton.gameObject.SetActive(false);
                CurrentWindowType.YesButton.gameObject.SetActive(false);
                FullScreenButton.gameObject.SetActive(true);
                SGPC.BindDefaultButtonAndAutoSelect(FullScreenButton, 0.65f);
                var textRectTrans = CurrentWindowType.Message.transform.parent.GetComponent<RectTransform>();
                textRectTrans.sizeDelta = Vector2.zero;
                textRectTrans.anchoredPosition = Vector2.zero;
            }
            else
            {
                SGPC.BindDefaultButtonAndAutoSelect(CurrentWindowType.YesButton, 0.65f);
            }

            // A size applies only to a Square window, and only for enum values under 9. The size
            // comes from the enum name: X800_Y360 splits on "_" into "X800" and "Y360", giving
            // width 800 and height 360.
            if (yesNoOption.yesNoWindowType == YesNoWindowType.Square && yesNoOption.UesSizeMockup != YesNoSzieType.None && (int)yesNoOption.UesSizeMockup < 9)
            {
                string[] message = yesNoOption.UesSizeMockup.ToString().Split(new char[1] { '_' });
                CurrentWindowType.Base.sizeDelta = new Vector2(float.Parse(message[0].Replace("X", string.Empty).ToString()), float.Parse(message[1].Replace("Y", string.Empty).ToString()));
            }
            CurrentWindowType.Message.text = yesNoOption.Message;
        }
        else
        {
            Debug.Log("Param Is Null");
        }
    }

    public override void OnFinishWidget(ModalOption Option)
    {
        base.OnFinishWidget(Option);
    }

    public void Yse()
    {
        // The first press wins. Later Yes or No calls return without changing ModalResult.
        if (isPlayingEnd)
        {
            return;
        }
        isPlayingEnd = true;
        this.ModalResult = true;
        PlayClose();
    }

    public void No()
    {
        if (isPlayingEnd)
        {
            return;
        }
        isPlayingEnd = true;
        this.ModalResult = false;
        PlayClose();
    }

    public void PlayClose()
    {
        SAplayer.PlayRandomAnimOnEnd();
    }

    public void DoClose() {
        // Yes and No never call Close in this class, so the modal closes only through this method.
        Close();
    }
}
