/*
 * Fills a confirmation modal before or after a battle from a BattleConfirmModalOption. The
 * option's type chooses between a mission view for towers, the same view with a single OK button
 * for results, and a score-ranking view for every other type. Each button closes the modal: cancel
 * with a false result, and start or result OK with true. The small data classes below carry the
 * mission lines, item text and team records that the info panels display.
 */
using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class DraBattleConfirmModal : Modal
{
    public TougiConfirmInfo tougiConfirmInfo;
    public BattleConfirmInfo battleConfirmInfo;
    public TextMeshProUGUI LevelName;
    public TextMeshProUGUI Title;
    public Button BattleStartBtn;
    public Button BattleResultOKBtn;
    public GameObject CancelBtn;

    public override void OnActivateWidget(ModalOption Option)
    {
        // The passed option is copied into a fresh instance, so a null mission or record list
        // stays null here rather than keeping data from an earlier activation.
        var modalOption = new BattleConfirmModalOption();
        modalOption.Set((BattleConfirmModalOption)Option.Param);

        // Starts disabled unless the caller sets OKBtnCouldClick, because that field defaults to
        // false.
        BattleStartBtn.interactable = modalOption.OKBtnCouldClick;
        // Result differs from Tower only in its BGM switch and its button layout.
        if (modalOption.confirmModalType == ConfirmModalType.Tower)
        {
            ShowTowerLevelInfo(modalOption.missionData);
        }
        else if (modalOption.confirmModalType == ConfirmModalType.Result)
        {
            // 試合結果的bgm
            AudioSystem.SwitchBgm("V3_BGM_082", true);
            ShowTowerLevelInfo(modalOption.missionData);
            ShowBattleResultBtn();
        }
        else
        {
            // Any type other than Tower or Result lands here.
            ShowTougiInfo(modalOption.tougiTeamRecord);
        }
        // Set after the branch, so every view shows the level name.
        LevelName.text = modalOption.LevelName;
    }

    private void ShowTowerLevelInfo(LevelMissionData data)
    {
        tougiConfirmInfo.gameObject.SetActive(false);
        battleConfirmInfo.gameObject.SetActive(true);
        battleConfirmInfo.SetMissionInfo(data);
        Title.text = "ミッション";
    }

    private void ShowTougiInfo(List<TeamRecordMessage> data)
    {
        battleConfirmInfo.gameObject.SetActive(false);
        tougiConfirmInfo.gameObject.SetActive(true);
        tougiConfirmInfo.SetTeamRecordData(data);
        Title.text = "スコアランキング";
    }

    /// <summary>
    /// The cancel and start buttons are replaced by one OK button.
    /// </summary>
    private void ShowBattleResultBtn()
    {
        CancelBtn.SetActive(false);
        BattleStartBtn.gameObject.SetActive(false);
        BattleResultOKBtn.gameObject.SetActive(true);
    }

    public void CloseModal()
    {
        ModalResult = false;
        Close(null);
    }

    /// <summary>
    /// Starting a battle and confirming a result both give true, so a caller can tell them apart
    /// only by the type it passed in.
    /// </summary>
    public void StartBattle()
    {
        ModalResult = true;
        Close(null);
    }

    public void BattleResultBtnClick()
    {
        ModalResult = true;
        Close(null);
    }
}

/// <summary>
/// Carries everything OnActivateWidget needs; unused fields are left null depending on
/// confirmModalType.
/// </summary>
public class BattleConfirmModalOption
{
    public bool OKBtnCouldClick = false;
    public string LevelName;
    public ConfirmModalType confirmModalType;
    public LevelMissionData missionData;
    public List<TeamRecordMessage> tougiTeamRecord;

    /// <summary>
    /// Null mission data or team records do not overwrite existing values.
    /// </summary>
    public void Set(BattleConfirmModalOption newValue)
    {
        // The type, the button flag and the level name are always copied, even when they are
        // default values.
        confirmModalType = newValue.confirmModalType;
        if (newValue.missionData != null)
        {
            missionData = newValue.missionData;
        }
        if (newValue.tougiTeamRecord != null)
        {
            tougiTeamRecord = newValue.tougiTeamRecord;
        }
        OKBtnCouldClick = newValue.OKBtnCouldClick;
        LevelName = newValue.LevelName;
    }
}

/// <summary>
/// Mission rows and item text for battleConfirmInfo; MissionMessage and TeamRecordMessage below are
/// the row types.
/// </summary>
public class LevelMissionData
{
    public List<MissionMessage> missionMessages;
    public List<string> itemMessages;
}

public class MissionMessage
{
    public bool clear;
    public string missionText;
    public int rewardCount;
}

public class TeamRecordMessage
{
    public List<Texture> teamMemberTexture;
    public int battleValue;
    public int hightScore;
}
