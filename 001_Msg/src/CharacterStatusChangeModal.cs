/*
 * Shows a before-and-after comparison of the trained character's stats and fragment counts, and
 * waits for a confirm press before closing. OnActivateWidget reads the current values from
 * DRAUserData and DRACoinManager and the new values from the StatusChangeData passed in
 * Option.Param. It writes each pair into one StatusChange row, which sets both numbers and colours
 * the row by direction. The confirm action calls PlayClose, which only starts the end animation.
 * DoClose refreshes TalentPlanGame when one exists and then closes the modal.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CharacterStatusChangeModal : Modal
{
    /// <summary>
    /// Colour for a value that went up. DownColor below is the colour for a value that went down;
    /// every row receives both.
    /// </summary>
    [SerializeField]
    public Color UpColor;

    [SerializeField]
    public Color DownColor;

    public SimpleAnimplayer SAplayer;

    /// <summary>
    /// Each StatusChange field is one display row pairing an old value, an arrow image and a new
    /// value.
    /// </summary>
    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Lv;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Hp;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange CpStart;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange CpRecover;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Str;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Vit;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Int;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Ent;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Agi;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange Lck;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange FragmentRed;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange FragmentBlue;

    [SerializeField]
    public CharacterStatusChangeModal.StatusChange FragmentGreen;

    [SerializeField]
    public Image CharacterImage;

    [SerializeField]
    public TextMeshProUGUI Message;
    
    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        ModalResult = true;
        // The sprite id is left-padded with zeros to three characters, so "7" becomes "007" and
        // "1234" stays as it is.
        CharacterImage.sprite = CharacterDataManager.Instance.GetBustupSpriteById(DRAUserData.Instance.IkuseiData.CharacterInfo.SpriteId.PadLeft(3, '0'));
        CharacterImage.SetNativeSize();
        // A direct cast, so a Param of any other type throws InvalidCastException here.
        StatusChangeData statusChangeData = (StatusChangeData)Option.Param;
        Debug.Log(($" New Property => " + statusChangeData.NewProperty.ToJSON()));
        // The current full property is loaded into a fresh CharacterBaseProperty so its getters
        // can be read side by side with statusChangeData.NewProperty.
        var curProperty = new CharacterPropertyBase.CharacterBaseProperty();
        curProperty.Set(DRAUserData.Instance.IkuseiData.GetFullProperty(true), true);
        // allowZero is false for every row, so a new value of 0 is shown as no change rather than
        // a drop to zero.
        Lv.SetValue(curProperty.GetLv(), statusChangeData.NewProperty.GetLv(), DownColor, UpColor, false);
        Hp.SetValue(curProperty.GetHp(), statusChangeData.NewProperty.GetHp(), DownColor, UpColor, false);
        CpStart.SetValue(curProperty.GetCp(), statusChangeData.NewProperty.GetCp(), DownColor, UpColor, false);
        CpRecover.SetValue(curProperty.GetCpRecove(), statusChangeData.NewProperty.GetCpRecove(), DownColor, UpColor, false);
        Str.SetValue(curProperty.GetStr(), statusChangeData.NewProperty.GetStr(), DownColor, UpColor, false);
        Vit.SetValue(curProperty.GetVit(), statusChangeData.NewProperty.GetVit(), DownColor, UpColor, false);
        Int.SetValue(curProperty.GetInt(), statusChangeData.NewProperty.GetInt(), DownColor, UpColor, false);
        Ent.SetValue(curProperty.GetEnd(), statusChangeData.NewProperty.GetEnd(), DownColor, UpColor, false);
        Agi.SetValue(curProperty.GetAgi(), statusChangeData.NewProperty.GetAgi(), DownColor, UpColor, false);
        Lck.SetValue(curProperty.GetLck(), statusChangeData.NewProperty.GetLck(), DownColor, UpColor, false);

        // Fragment rows take their old value from the coin manager's stored counts rather than
        // from the property object.
        FragmentRed.SetValue(DRACoinManager.Instance.GetDataByEnum(FragmentType.Red), statusChangeData.NewFragmentInfo.Red, DownColor, UpColor, false);
        FragmentBlue.SetValue(DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue), statusChangeData.NewFragmentInfo.Blue, DownColor, UpColor, false);
        FragmentGreen.SetValue(DRACoinManager.Instance.GetDataByEnum(FragmentType.Green), statusChangeData.NewFragmentInfo.Green, DownColor, UpColor, false);

        Message.text = statusChangeData.Message;

        // Input is locked first and then released after a 2.5 second wait, so a confirm press held
        // over from the previous screen does not dismiss the comparison at once.
        SGPC.LockGamePadInput();
        SGPC.SetWaitForSecondToAllowGamePadInput(2.5f);
        // The catcher is locked again before the close animation plays, so repeated presses during
        // the animation do not run this action twice.
        SGPC.Enter_ButtonDownAction = () => 
        {
            SGPC.LockGamePadInputAndClearSelect();
            AudioSystem.PlaySe("V3_SE_001");
            PlayClose();
        };
    }

    /// <summary>
    /// Starts the end animation only; the modal stays open until DoClose runs.
    /// </summary>
    public void PlayClose()
    {
        SAplayer.PlayRandomAnimOnEnd();
    }
    
    /// <summary>
    /// Marks the result, lets an existing TalentPlanGame redraw the character status, and then
    /// closes.
    /// </summary>
    public void DoClose()
    {
        ModalResult = 1;
        // Unity's bool conversion on the instance is false both for null and for a destroyed
        // object.
        if(TalentPlanGame.Instance)
        {
            TalentPlanGame.Instance.UpdateCharacterStatus();
        }
        Close(null);
    }

    [Serializable]
    public class StatusChange
    {
        public TextMeshProUGUI StartValue;
        public Image GrowTriangle;
        public TextMeshProUGUI NewValue;

        /// <summary>
        /// Writes both numbers and colours the new value and the arrow: downColor when the value
        /// dropped, upColor when it rose.
        /// </summary>
        public void SetValue(int startValue, int newValue, Color downColor, Color upColor, bool allowZero = true)
        {
            // For example, a start of 12 and a new value of 0 with allowZero false display as 12
            // and 12.
            if(!allowZero && newValue == 0)
            {
                newValue = startValue;
            }
            StartValue.text = startValue.ToString();
            NewValue.text = newValue.ToString();
            // Equal values match neither branch, so both colours keep whatever was set before.
            if(newValue < startValue)
            {
                NewValue.color = downColor;
                GrowTriangle.color = downColor;
            }else  if(newValue > startValue)
            {
                NewValue.color = upColor;
                GrowTriangle.color = upColor;
            }
        }
    
    }

}
