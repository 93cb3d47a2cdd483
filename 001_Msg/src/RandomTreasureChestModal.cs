/*
 * Runs a five-slot treasure roulette: on activation it reads five treasure names, builds one
 * pooled slot per name at 72.5° steps around a wheel, and wires the button to the spin. The spin
 * tweens an angle past two full turns to a randomly picked slot, moving the highlighted background
 * from slot to slot as the arrow passes set angles. When the tween ends, ResultAction grants the
 * picked slot's reward, shows the result text and waits for PlayClose to set isCheck; for a trap
 * not blocked by a card it then applies the trap's effect and closes the modal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DraIkuseiEnums;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;

public class RandomTreasureChestModal : Modal
{
    public Sprite[] AllItemSprites;
    /// <summary>
    /// Sprite lookup keyed by asset name, filled by setInit; nothing here clears it, so entries
    /// from earlier activations stay.
    /// </summary>
    public Dictionary<string, Sprite> allItemSpriteCache = new Dictionary<string, Sprite>();
    /// <summary>
    /// Slot backgrounds: index 1 is the one slot 0 starts with and the spin hands on from slot to
    /// slot, index 0 is put back on slots the arrow has left.
    /// </summary>
    public Sprite[] SlotBgSelectSprites;
    public bool ReverseRotation;
    public Transform Arrow;
    /// <summary>
    /// Seconds per cycle; StartRandomTreasure multiplies it by its cycle count of 2, so with the
    /// default the spin lasts 3 seconds.
    /// </summary>
    public float OneRootTime = 1.5f;
    public Button TreasureBtn;
    public PoolBehaviour TreasureSlotObj;
    public List<TreasureSlot> AllSlots = new List<TreasureSlot>();
    public GameObject Description;
    public Image ResultItemImage;
    public TextMeshProUGUI ResultItemText;
    public TextMeshProUGUI ResultText;
    public Ease easeType = Ease.OutQuart;
    /// <summary>
    /// When true, a card reward adds the card twice instead of once.
    /// </summary>
    public bool isMultiple;
    /// <summary>
    /// Set by PlayClose; ResultAction holds after showing the result until it becomes true.
    /// </summary>
    public bool isCheck;
    public SimpleAnimplayer SAplayer;
    /// <summary>
    /// Result templates indexed by the integer value of the reward type, so their order must follow
    /// that enum; {0} receives the reward name.
    /// </summary>
    public List<string> SlotResultTexts = new List<string>()
    {
        "{0}ゴールド",
        "{0}を取得しました",
        "{0}を取得しました",
        "{0}のトラップが触発した",
    };

    /// <summary>
    /// Set by ResultAction when an unblocked trap was picked, so its effect runs only after the
    /// player has seen the result.
    /// </summary>
    private bool onDebug;
    public enum EquipmentDownType
    {
        Equipment_TYPE_WEAPON = 0,
        Equipment_TYPE_ARMOR = 1,
    }
    /// <summary>
    /// Treasure names from Option.Param; checkTreasureInfo reads the first five.
    /// </summary>
    public List<string> data = new List<string>();
    /// <summary>
    /// Reward rows in slot order, appended by checkTreasureInfo.
    /// </summary>
    public List<TreasureChestData.TreasureChestList> treasureInfo = new List<TreasureChestData.TreasureChestList>();
    public override void OnActivateWidget(ModalOption Option)
    {
        // Option.Param must be a List<string> with at least five names, or the cast here or the
        // indexing in checkTreasureInfo throws.
        data = (List<string>)Option.Param;
        isMultiple = Option.GetBoolParam("isMultiple", false);
        // Reset so the result coroutine of this activation waits for a fresh PlayClose.
        isCheck = false;
        // The sprite cache has to be filled before checkTreasureInfo looks sprites up in it.
        setInit();
        checkTreasureInfo();
        TreasureBtn.onClick.AddListener(() =>
        {
            StartRandomTreasure();
        });
    }

    private void setInit()
    {
        for (int i = 0; i < AllItemSprites.Length; i++)
        {
            // Duplicate names keep the first sprite; Add would throw on a second one.
            if (!allItemSpriteCache.ContainsKey(AllItemSprites[i].name))
            {
                allItemSpriteCache.Add(AllItemSprites[i].name, AllItemSprites[i]);
            }
        }
    }

    public void checkTreasureInfo()
    {
        // Slot i sits at 72.5*i degrees, the same step StartRandomTreasure uses to turn a slot
        // index into an end angle, so AllSlots order must match this placement.
        for (int i = 0; i < 5; i++)
        {
            var go = TreasureSlotObj.Create();
            go.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 72.5f * i));
            var slot = go.GetComponent<TreasureSlot>();
            if(i == 0)
                slot.ChangeBgSprite(SlotBgSelectSprites[1]);
            // Counter-rotates the icon so it stays upright while its slot is turned.
            slot.Image.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -72.5f * i));
            var treasureChestList = DataConvertBase<TreasureChestDataManager>.Instance.GetTreasureChestListByName(data[i]);
            // An empty sprite id or one missing from the cache leaves the slot without an image.
            if (treasureChestList.m_SpriteId.Length > 0 && allItemSpriteCache.ContainsKey(treasureChestList.m_SpriteId))
            {
                
                slot.Image.sprite = allItemSpriteCache[treasureChestList.m_SpriteId];
            }
            else
            {
                slot.Image.sprite = null;
            }
            switch ((TreasureChestRewardType)treasureChestList.m_RewardType)
            {
                case TreasureChestRewardType.JCoin:
                    // Only coin rewards get a count label: the text after the last underscore of
                    // m_value, e.g. a value ending in _30 shows X30.
                    slot.Text.text = "X" + treasureChestList.m_value.Split('_').Last();
                    break;
            }
            treasureInfo.Add(treasureChestList);
            slot.SetRewardType(treasureChestList);
            AllSlots.Add(slot);
        }
    }

    public void StartRandomTreasure()
    {
        // Disabled so a second click cannot start another tween while this one runs.
        TreasureBtn.interactable = false;
        // changeAngle holds the wheel angles at which the highlight changes and onoffarray the
        // slot each change applies to: even steps put sprite 0 back on a slot the arrow is
        // leaving, odd steps give sprite 1 to the slot it enters, e.g. at 26° slot 0 is reset and
        // at 46° slot 1 is lit.
        var changeAngle = new float[]
        {
            26, 46, 99, 118, 170, 190, 243, 263, 316, 333
        };
        var onoffarray = new int[]
        {
            0, 1, 1, 2, 2, 3, 3, 4, 4, 0,
        };
        int caculateIndex = 0;
        int pickSlot = Random.Range(0, AllSlots.Count);
        int oneCycleCnt = 2;
        // Two full turns plus the picked slot's angle, e.g. pickSlot 3 gives 217.5 + 720 = 937.5
        // degrees, so the arrow stops on that slot.
        float endAngle = (pickSlot * 72.5f) + (360 * oneCycleCnt);
        float currentRotation = 0f;
        DOTween.To(() => currentRotation, rotation => currentRotation = rotation, endAngle, OneRootTime * oneCycleCnt)
                .SetEase(easeType)
                .OnUpdate(() => {
                    var tmpCurrentAngle = currentRotation;
                    // Folds the angle into one turn using whole-turn division: 937.5 becomes 937.5
                    // - 720 = 217.5.
                    if (tmpCurrentAngle > 360)
                    {
                        tmpCurrentAngle -= (int)tmpCurrentAngle / 360 * 360;
                    }
                    bool doNextIndex = false;
                    if (ReverseRotation)
                    {
                        if (-tmpCurrentAngle < -changeAngle[caculateIndex])
                        {
                            doNextIndex = true;
                            if(caculateIndex == 0)
                                if (tmpCurrentAngle < -333)
                                    doNextIndex = false;
                        }
                    }
                    else
                    {
                        if (tmpCurrentAngle > changeAngle[caculateIndex])
                        {
                            doNextIndex = true;
                            // After step 9 at 333° wraps the index to 0 the angle is still above
                            // 26, so steps are held until the wheel has passed 360 and come round
                            // to small angles again.
                            if(caculateIndex == 0)
                                if (tmpCurrentAngle > 333)
                                    doNextIndex = false;
                            
                        }
                    }
                    if (doNextIndex)
                    {
                        if (caculateIndex == 0 || caculateIndex % 2 == 0)
                        {
                            AllSlots[onoffarray[caculateIndex]].ChangeBgSprite(SlotBgSelectSprites[0]);
                        }
                        else
                        {
                            AllSlots[onoffarray[caculateIndex]].ChangeBgSprite(SlotBgSelectSprites[1]);
                        }

                        // One pass over all ten steps is one full turn; the index wraps so the
                        // next turn starts again at 26°.
                        ++caculateIndex;
                        if (caculateIndex == changeAngle.Length)
                        {
                            caculateIndex = 0;
                        }
                    }
                    // The arrow uses the unfolded angle; an Euler rotation repeats every 360
                    // degrees.
                    Arrow.rotation = Quaternion.Euler(new Vector3(0, 0, currentRotation));
                })
                .OnComplete(() =>
                {
                    // Removing the spin listener keeps a later click from spinning again; the
                    // button is interactable again but carries no listener from this class.
                    TreasureBtn.onClick.RemoveAllListeners();
                    TreasureBtn.interactable = true;
                    StartCoroutine(ResultAction(pickSlot));
                });
    }

    IEnumerator ResultAction(int pickSlot)
    {
        // ModalResult stays false for every outcome handled below.
        ModalResult = false;
        var doWait = false;
        onDebug = false;
        var pickRewardSlot = AllSlots[pickSlot];
        ResultItemImage.sprite = pickRewardSlot.Image.sprite;
        ResultItemText.text = pickRewardSlot.Text.text;
        // The template is chosen by reward type; the cases below may replace it and the name that
        // fills {0}.
        string resultBaseText = SlotResultTexts[(int)pickRewardSlot.rewardData.m_RewardType];
        string rewardItemName = pickRewardSlot.rewardData.m_value;
        switch (pickRewardSlot.rewardData.m_RewardType)
        {
            // 武具一
            case TreasureChestRewardType.Equipment:
                // The equipment id after the last underscore is matched against each entry's
                // own id.
                int equipmentId = int.Parse(pickRewardSlot.rewardData.m_value.Split('_').Last());
                // Looks the equipment up twice by the same id, once to equip it and once for its
                // display name, saving in between.
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists().Find(e => e.m_ID == equipmentId).GetSimpleEquipment());
                MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
                rewardItemName = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists().Find(e => e.m_ID == equipmentId).GetSimpleEquipment().m_EquipmentName;
                UsamiManager.Instance.ikuseiUsamiRecoder.AddGetTypeUsamiRecode((int)UsamiRecodeData.UsamiRecodeType.GetTreasureChestEquip,equipmentId);
                break;
            case TreasureChestRewardType.Trap:
                // Holding a BATTLERDEBUFF card cancels the trap and uses up one such card.
                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CheckCardInCardBag((int)SkillCategory.BATTLERDEBUFF) == true)
                {
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.UseCard((int)SkillCategory.BATTLERDEBUFF);
                    resultBaseText = "何も発生しません";
                    rewardItemName = "";
                }
                else
                {
                    var trapType = pickRewardSlot.rewardData.m_value.Split('_').First();
                    if (trapType == "EquipmentDown")
                    {
                        resultBaseText = "宝箱は錆罠だった！";
                        rewardItemName = "";
                    }
                    // The trap's own name fills the template, and onDebug defers the effect until
                    // after the player's confirmation.
                    rewardItemName = pickRewardSlot.rewardData.m_Name;
                    onDebug = true;
                }
                break;
            case TreasureChestRewardType.JCoin:
                // The coin count after the last underscore is credited and recorded, and it fills
                // {0}.
                int getCoin = int.Parse(pickRewardSlot.rewardData.m_value.Split('_').Last());
                DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, getCoin, -1);
                UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode((int)UsamiRecodeData.UsamiRecodeType.DiggingCoin,getCoin);
                rewardItemName = getCoin.ToString();
                break;
            case TreasureChestRewardType.Card:
                doWait = false;
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag();
                int getCardID = int.Parse(pickRewardSlot.rewardData.m_value.Split('_').Last());
                var card = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(getCardID).GetSimpleCard();
                int cardCnt = isMultiple ? 2 : 1;
                for (int i = 0; i < cardCnt; i++)
                {
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(card);
                    // When the bag goes over its maximum stack count, the replace-card modal opens
                    // and the loop waits for it to close before adding any more.
                    if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count >
                        GameMainParameter.Instance.CardBagMaxStacks)
                    {
                        doWait = true;
                        // doWait is cleared by the modal's Then callback; the WaitUntil below
                        // keeps the loop from adding the next card before that.
                        yield return Browser.ShowModal("CardItemBackpackModal?RplaceCard=true", null).Then(res =>
                        {
                            doWait = false;
                        });
                        yield return new WaitUntil(() => !doWait);
                    }
                }

                // The card text is built here with name and count, so the {0} formatting below has
                // no name to insert.
                resultBaseText = String.Format("{0}を取得しました\n{1}を取得しました", card.m_ItemName, cardCnt);
                rewardItemName = "";
                break;
        }
        Description.SetActive(true);
        // Fills {0} of the template with the reward name; an empty name leaves only the template
        // text.
        resultBaseText = String.Format(resultBaseText, rewardItemName);
        ResultText.text = resultBaseText;
        // Holds here until PlayClose sets isCheck.
        yield return new WaitUntil(() => isCheck);
        if (onDebug)
        {

            bool doWaitParam = true;

            string message = "";

            var type = pickRewardSlot.rewardData.m_value.Split('_').First();
            // The trap type is the text before the first underscore and must name a
            // TreasureChestTrapType member, or Enum.Parse throws.
            var t = Enum.Parse(typeof(TreasureChestTrapType), type);
            switch ((TreasureChestTrapType)t)
            {
                //発言力ダメージ
                case TreasureChestTrapType.HPDown:
                    int value = int.Parse(pickRewardSlot.rewardData.m_value.Split('_').Last());
                    var userCurrentCharaHp = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetHp();
                    // Damage is a percentage of current HP taken from the trailing number: 200 HP
                    // and a trailing 25 give 200*25/100 = 50.
                    var damageValue = userCurrentCharaHp * value / 100;
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.DidecreaseHp(damageValue);
                    TalentPlanGame.Instance.UpdateCharacterStatus();
                    message = string.Format("発言力を{0}ダメージしました！", damageValue);
                    break;
                //お金ダメージ
                case TreasureChestTrapType.MoneyDown:
                    int moneyValue = int.Parse(pickRewardSlot.rewardData.m_value.Split('_').Last());
                    DRACoinManager.Instance.DecreaseDataByEnum(CoinType.Ikusei, moneyValue);
                    message = string.Format("ジャバコインが{0}減少", moneyValue);
                    TalentPlanGame.Instance.UpdateAllUi();
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
                    break;
                //経験値
                case TreasureChestTrapType.EXPDown:
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.ResetExp();
                    TalentPlanGame.Instance.UpdateCharacterStatus();
                    message = "経験値がなくなる！";
                    break;
                //戦闘
                case TreasureChestTrapType.Battle:
                    // No confirmation dialogue for a battle; the modal closes right after the
                    // battle modal is opened, without waiting for it.
                    doWaitParam = false;
                    // The map or island id indexes the return types that contain BattleKyouteki,
                    // so the list order must match those ids.
                    var enumCateList = (from x in MasuSelecter.Instance.catchConvertDictionary.Values where x.ReturnType.ToString().Contains("BattleKyouteki") select x.ReturnType.ToString()).ToArray();

                    var mapID = DRAGameMaster.Instance.Player.currentStopMasu.GetIslandID() == -1 ? (int)DRAGameMaster.Instance.mapLoader.CurrentMapName : DRAGameMaster.Instance.Player.currentStopMasu.GetIslandID();
                    var v = enumCateList[mapID];
                    var battleData = new BattleData();
                    var enemyRoleIDResult = MasuSelecter.Instance.CheckMasuType((MasuType)Enum.Parse(typeof(MasuType), v));

                    var enemyroleID = int.Parse(enemyRoleIDResult.Value);

                    battleData.BattleScene = null;
                    var enemyData = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiEnemyByRoleId((EnemyRole)enemyroleID);
                    List<EnemyTable.EnemyList[]> buff = new List<EnemyTable.EnemyList[]>();
                    // Builds every non-empty combination of the enemies: with A and B, buff ends
                    // as [A], [B], [A,B]; n enemies give 2^n - 1 groups, and one of them is picked
                    // at random.
                    foreach (var eData in enemyData)
                    {
                        var tmpBuff = buff.GetRange(0, buff.Count);
                        var replaceList = new[] { eData };
                        buff.Add(replaceList);
                        foreach (var tmpCur in tmpBuff)
                        {
                            buff.Add(tmpCur.Concat(replaceList).ToArray());
                        }
                    }
                    battleData.IkuseiEnemyDatas = buff[UnityEngine.Random.Range(0, buff.Count)].ToList();
                    battleData.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData> { MonoSingleton<DRAUserData>.Instance.IkuseiData };
                    Browser.ShowModal("BattleModal?DebugDetial=true", new ModalOption { Param = battleData }).Then(res =>
                    {
                        AudioSystem.PlaySe("V3_SE_159");
                        TalentPlanGame.Instance.UpdateCharacterStatus();

                    });
                    break;
                //装備が下がる
                case TreasureChestTrapType.EquipmentDown:
                    var isDone = false;
                    // Random.Range with int bounds excludes the upper one, so this is 0 (weapon)
                    // or 1 (armor).
                    var firstPick = UnityEngine.Random.Range(0, 2);
                    var currentWeaponRank = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon;
                    var currentArmorRank = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor;
                    // An m_ID of -1 marks an empty slot: the other one is chosen, and with both
                    // empty firstPick is -1 and nothing changes.
                    if (currentWeaponRank.m_ID == -1 || currentArmorRank.m_ID == -1)
                    {
                        firstPick = currentWeaponRank.m_ID == -1 ? 1 : 0;
                        if (currentWeaponRank.m_ID == -1 && currentArmorRank.m_ID == -1)
                        {
                            firstPick = -1;
                        }
                    }
                    if (firstPick == 0)
                    {
                        var getRank = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon.Rank;
                        // Rank 1 is the floor; above it the item is replaced by the equipment of
                        // the next lower rank.
                        if (getRank != 1)
                        {
                            isDone = true;
                            var downRank = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetByRank(EquipmentType.Equipment_TYPE_WEAPON, (int)(getRank - 1));
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(downRank.GetSimpleEquipment());
                        }
                    }
                    else if (firstPick == 1)
                    {
                        var getRank = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor.Rank;
                        if (getRank != 1)
                        {
                            isDone = true;
                            var downRank = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetByRank(EquipmentType.Equipment_TYPE_ARMOR, (int)(getRank - 1));
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(downRank.GetSimpleEquipment());
                        }

                    }
                    message = (firstPick == 0 ? "武器" : "防具") + (isDone ? "のランクが1下がった!" : "のランクはこれ以上下がらなかった");
                    AudioSystem.PlaySe("V3_SE_159");
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
                    break;
                //突然寝る
                case TreasureChestTrapType.SearchWorries:
                    TalentPlanGame.Instance.DoSleepAction();

                    message = "眠ってしまう！";
                    break;
            }

            // The effect message is shown in a yes/no dialogue, and the modal closes only after it
            // is answered.
            if (doWaitParam)
            {
                YesNoDialogueOption option = new YesNoDialogueOption()
                {
                    yesNoWindowType = YesNoWindowType.Square,
                    UesSizeMockup = YesNoSzieType.X800_Y360,
                    UseFullScreenButton = true,
                    Message = message,
                };
                doWait = true;
                Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption
                {
                    Param = option
                }).Done(res =>
                {
                    doWait = false;
                });
                yield return new WaitUntil(() => !doWait);
                DoClose();
            }
            else
                DoClose();
        }
        // When no trap effect ran, the coroutine ends without calling DoClose.
        yield break;
    }

    /// <summary>
    /// Plays the end animation and sets isCheck, releasing the wait in ResultAction.
    /// </summary>
    public void PlayClose()
    {
        SAplayer.PlayRandomAnimOnEnd();
        isCheck = true;
    }

    public void DoClose()
    {
        Close(null);
    }
}
