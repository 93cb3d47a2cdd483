/*
 * Reward choice modal that builds one pooled button per entry in rewardList and sends the clicked
 * index to SelectReward. SelectReward starts the closing animation, then runs the level, ability
 * or coin reward for index 0, 1 or 2. Each reward doubles its amount when the card log's
 * double-effect flag is set, and each locks gamepad input before showing a follow-up modal.
 */
using System.Collections.Generic;
using RSG;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class NPCBattleRewardSelectModal : Modal
{
    public PoolBehaviour CardItemObj;

    public List<string> rewardList;

    /// <summary>
    /// PlayClose does nothing while this is true.
    /// </summary>
    private bool OnThrowCard;

    public SimpleAnimplayer SAplayer;

    public List<UnityEngine.UI.Button> buttons = new List<UnityEngine.UI.Button>();

    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        base.ModalResult = -1;
        rewardList = new List<string>()
        {
            "レベルアップ",
            "希望のカケラ",
            "ジャバウォックコイン",
        };
        for (int i = 0; i < rewardList.Count; i++)
        {
            GameObject gameObject = CardItemObj.Create();
            gameObject.SetActive(true);
            // Copied on each pass so each listener passes its own index; capturing i itself would
            // give every button the final value 3.
            int id = i;
            UnityEngine.UI.Button component = gameObject.GetComponent<Button>();
            buttons.Add(component);
            component.onClick.AddListener(delegate
            {
                SelectReward(id);
            });
            component.GetComponentInChildren<TextMeshProUGUI>().text = rewardList[i];
            // The first button gets default gamepad focus.
            if (i == 0)
            {
                SGPC.BindDefaultButtonAndAutoSelect(component, 0.65f);
            }
        }
    }

    public void SelectReward(int id)
    {
        PlayClose();
        switch (id)
        {
            case 0:
                DoLevelUpReward();
                break;
            case 1:
                DoAbilityUpReward();
                break;
            case 2:
                DoMoneyReward();
                break;
        }
    }

    private void DoLevelUpReward()
    {
        bool isDoubleEffect = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        StatusChangeData statusChangeData = new StatusChangeData();
        IkuseiMasuList.MasuList masuListDataByMasuType = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(MasuType.Level_1, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        // Unity's integer Random.Range excludes MaxValue, so the roll runs from MinValue to
        // MaxValue - 1, then is multiplied by 5. With 1 and 3 the gain is 5 or 10, or 10 or 20
        // under double effect.
        int num = UnityEngine.Random.Range(masuListDataByMasuType.MinValue, masuListDataByMasuType.MaxValue) * 5;
        num = (isDoubleEffect ? (num * 2) : num);
        statusChangeData.Message = $"成長マスに止まった。レベルが{num}上がった";
        // The new level is capped at CharacterMaxLevel and used directly as the growth table
        // index, so the table needs an entry at that level.
        int num2 = Mathf.Min(MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() + num, GameMainParameter.Instance.CharacterMaxLevel);
        CharacterPropertyBase.CharacterBaseProperty characterBaseProperty = new CharacterPropertyBase.CharacterBaseProperty();
        characterBaseProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType)[num2]);
        Debug.Log((object)characterBaseProperty.ToJSON());
        // The shown property is the base stats for the new level plus everything outside the base
        // property.
        statusChangeData.NewProperty.Set(characterBaseProperty, true);
        statusChangeData.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithOutBaseProperty(true), false);
        AudioSystem.PlaySe("V3_SE_158");
        SGPC.LockGamePadInput();
        Browser.ShowModal("CharacterStatusChangeModal", new ModalOption
        {
            Param = statusChangeData
        });
        // The stored property is replaced by a fresh pack that holds only the new base stats.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.Set(characterBaseProperty);
    }

    private void DoAbilityUpReward()
    {
        bool isDoubleEffect = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        IkuseiMasuList.MasuList masuListDataByMasuType = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(MasuType.Ability, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        // Fragment power is the rarity's magnification, doubled under double effect, then times 5:
        // magnification 3 gives 15, or 30 doubled. It reaches the modal as a query parameter in
        // the modal name.
        int num = (isDoubleEffect ? (masuListDataByMasuType.FragmentMagnification * 2) : masuListDataByMasuType.FragmentMagnification);
        num *= 5;
        SGPC.LockGamePadInput();
        Browser.ShowModal<int>($"AbilityMasuEventModal?FragmentPower={num}", null);
    }

    private void DoMoneyReward()
    {
        bool isDoubleEffect = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        int num = CalculateMoneyReward();
        if (isDoubleEffect)
        {
            num *= 2;
        }
        // Coins are credited before the dialog opens. The dialog's answer is ignored, and when the
        // dialog finishes the player only returns to idle and the UI refreshes.
        DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, num);
        DRAGameMaster.Instance.Player.AnimationManager.DoHappy();
        YesNoDialogueOption yesNoDialogueOption = new YesNoDialogueOption();
        yesNoDialogueOption.yesNoWindowType = YesNoWindowType.Rectangle;
        yesNoDialogueOption.UseFullScreenButton = true;
        yesNoDialogueOption.Message = $"{num}ゴールドを 手に入れた！";
        SGPC.LockGamePadInput();
        IPromise<bool> promise = Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption
        {
            Param = yesNoDialogueOption
        });
        promise.Then(delegate
        {
            DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
            TalentPlanGame.Instance.UpdateAllUi();
        });
    }

    /// <summary>
    /// Pays 500 per step. The multiplier starts at 1 and goes up by one for each of 1, 3, 5, 7 and
    /// 9 that MissionProgress is above, giving 500 to 3000. MissionProgress 4 is above 1 and 3 but
    /// not 5, so the result is 1500.
    /// </summary>
    private int CalculateMoneyReward()
    {
        int num = 1;
        int num2 = 500;
        int num3 = 1;
        while (num <= 9)
        {
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.MissionProgress <= num)
            {
                break;
            }
            num3++;
            num += 2;
        }
        return num2 * num3;
    }

    /// <summary>
    /// Clears the button selection while locking pad input, then starts a random end animation.
    /// </summary>
    public void PlayClose()
    {
        if (!OnThrowCard)
        {
            SGPC.LockGamePadInputAndClearSelect(true);
            SAplayer.PlayRandomAnimOnEnd();
        }
    }

    public void DoClose()
    {
        Close();
    }
}
