/*
 * Shop modal with a buy tab (index 0) and a sell tab (index 1), each listing equipment and cards
 * as pooled IkuseEquipmentInfo rows. ClickTab swaps the tab graphics and captions, then ReloadList
 * rebuilds the rows from the island's stock or from the usable cards in the player's bag. A row
 * reports itself through PickListObj, and OnBuyBtnClick buys or sells that row, changing coins and
 * user data before rebuilding the list. Gamepad shoulder buttons switch tabs. The horizontal axis
 * cycles focus between the item list and horButtons, and lastOnSelectItemIndex keeps the focused
 * row across rebuilds.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DraIkuseiEnums;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class IkuseEquipmentShopModal : Modal
{
    /// <summary>
    /// Language keys indexed by tab: element 0 labels the action button on the buy tab and element
    /// 1 labels it on the sell tab.
    /// </summary>
    public string[] BuyButtonStrings = new string[] { "shop_buy", "shop_sale" };

    /// <summary>
    /// Language keys for the price caption, indexed by tab the same way as BuyButtonStrings.
    /// </summary>
    public string[] valueStrings = new string[] { "buy_price", "sale_price" };

    /// <summary>
    /// Graphics shown for unselected tabs; FrontTabs holds the selected-state graphic at the same
    /// index, so it needs at least Tabs.Length entries.
    /// </summary>
    public GameObject[] Tabs;

    public GameObject[] FrontTabs;

    /// <summary>
    /// Pool that ReloadList clears and refills with one row per listed item.
    /// </summary>
    public PoolBehaviour equipInfo;

    public Color BuyColor;

    public Color SoldColor;

    /// <summary>
    /// Tinted with BuyColor on the buy tab and with SoldColor on the sell tab.
    /// </summary>
    public Image TopMessageImg;

    /// <summary>
    /// Remaining shop stock for currentIsland, fetched in ReloadList and shrunk as items are
    /// bought. A row's inListId indexes this list or sell_cardList, depending on its isCard flag.
    /// </summary>
    private List<IkuseiEquipmentList.EquipmenetList> sell_equipList = new List<IkuseiEquipmentList.EquipmenetList>();

    private List<IkuseiCardList.CardList> sell_cardList = new List<IkuseiCardList.CardList>();

    private List<IkuseiEquipmentList.EquipmenetList> bought_equipList = new List<IkuseiEquipmentList.EquipmenetList>();

    private List<IkuseiCardList.CardList> bought_cardList = new List<IkuseiCardList.CardList>();

    /// <summary>
    /// 0 for the buy tab and 1 for the sell tab; ReloadList stores the tab it builds.
    /// </summary>
    public int currentTabIndex;

    public TextMeshProUGUI BuyButton;

    public TextMeshProUGUI ValueText;

    /// <summary>
    /// Row last passed to PickListObj; while it is null the buy button does nothing.
    /// </summary>
    private IkuseEquipmentInfo PickedObj;

    private SellCardLocation currentIsland;

    public SimpleAnimplayer SAplayer;

    /// <summary>
    /// Set by the first PlayClose so the closing animation starts only once.
    /// </summary>
    public bool isPlayingEnd;

    public SimpleGamePadCatcher SGPC;

    /// <summary>
    /// Button of the row chosen by CheckAndSelectLastItem, used to return focus to the list;
    /// ClickTab clears it.
    /// </summary>
    public Button itemLestSelectButton;

    /// <summary>
    /// Horizontal focus slot from 0 to 3: 1 means the item list, and any other value means
    /// horButtons at that index.
    /// </summary>
    public int padHorSelectLogic = 1;

    public Button[] horButtons;

    /// <summary>
    /// Per-kind row index to refocus after a rebuild; ClickTab resets it to 0, and each buy or sale
    /// moves it back one, never below 0.
    /// </summary>
    public int lastOnSelectItemIndex = 0;

    public override void OnActivateWidget(ModalOption Option)
    {
        base.ModalResult = true;
        // The island option decides which stock ReloadList fetches.
        currentIsland = (SellCardLocation)Option.GetIntParam("island");
        ClickTab(0);
        padHorSelectLogic = 1;
        // Shoulder buttons step the tab and clamp it to 0..1, so pressing left on the buy tab only
        // reloads that tab.
        SGPC.LS_ButtonAction = delegate
        {
            currentTabIndex--;
            currentTabIndex = Mathf.Max(currentTabIndex, 0);
            ClickTab(currentTabIndex);
        };
        SGPC.RS_ButtonAction = delegate
        {
            currentTabIndex++;
            currentTabIndex = Mathf.Min(currentTabIndex, 1);
            ClickTab(currentTabIndex);
        };
        // Axis values past 0.5 in either direction step the focus slot with wrap-around: from 3,
        // right goes to 0, and from 0, left goes to 3.
        SGPC.Axis_ButtonAction = delegate (Vector2 axis)
        {
            if (axis.x > 0.5f)
            {
                padHorSelectLogic++;
                if (padHorSelectLogic > 3)
                {
                    padHorSelectLogic = 0;
                }
                CheckHorSelectIndex();
            }
            else if (axis.x < -0.5f)
            {
                padHorSelectLogic--;
                if (padHorSelectLogic < 0)
                {
                    padHorSelectLogic = 3;
                }
                CheckHorSelectIndex();
            }
        };
    }

    /// <summary>
    /// Moves gamepad focus to match padHorSelectLogic. Only slot 1 is handled in the switch, where
    /// focus returns to the remembered list row if there is one. Slots 0, 2 and 3 go to horButtons
    /// at that index, so horButtons needs at least four entries.
    /// </summary>
    public void CheckHorSelectIndex()
    {
        switch (padHorSelectLogic)
        {
            case 1:
                if (itemLestSelectButton != null)
                {
                    SGPC.BindDefaultButtonAndAutoSelect(itemLestSelectButton, 0f);
                }
                break;
            case 0:
                break;
            case 2:
                break;
            case 3:
                break;
        }
        if (padHorSelectLogic != 1)
        {
            SGPC.BindDefaultButtonAndAutoSelect(horButtons[padHorSelectLogic], 0f);
        }
    }

    public void OnAttackBtnClick()
    {
        Debug.Log((object)"襲うボタンを押す");
    }

    public void OnBuyBtnClick()
    {
        Debug.Log((object)"購入ボタンを押す");
        // Nothing happens until a row has been picked.
        if (!((Object)(object)PickedObj != (Object)null))
        {
            return;
        }
        // The price is read back from the row's text, which ReloadList set from the item's integer
        // Price, so the parse gets the same number.
        int num = int.Parse(((TMP_Text)PickedObj.Price).text);
        // Buying with too few coins only plays the refusal sound and changes nothing.
        if (currentTabIndex == 0 && DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei) < num)
        {
            AudioSystem.PlaySe("V3_SE_000");
            return;
        }
        AudioSystem.PlaySe("V3_SE_001");
        // A card is neither paid for nor added when five cards are already in the bag.
        if (currentTabIndex == 0)
        {
            if (!PickedObj.isCard || MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count < 5)
                DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, -num);
            if (PickedObj.isCard)
            {
                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count < 5)
                {
                    // The card goes into bought_cardList and the bag, then leaves the stock;
                    // List.Remove drops the first equal entry.
                    bought_cardList.Add(sell_cardList[PickedObj.inListId]);
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(sell_cardList[PickedObj.inListId].GetSimpleCard());
                    sell_cardList.Remove(sell_cardList[PickedObj.inListId]);
                }
            }
            else
            {
                bought_equipList.Add(sell_equipList[PickedObj.inListId]);
                // The record call gets 16 for ordinary equipment and 9 for JINKI equipment, which
                // also runs BuyJinki.
                int id = 16;
                if (sell_equipList[PickedObj.inListId].EquipmentType == EquipmentType.Equipment_TYPE_JINKI)
                {
                    id = 9;
                    BuyJinki(sell_equipList[PickedObj.inListId].m_ID);
                }
                UsamiManager.Instance.ikuseiUsamiRecoder.AddGetTypeUsamiRecode(id, sell_equipList[PickedObj.inListId].m_ID);
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(sell_equipList[PickedObj.inListId].GetSimpleEquipment());
                // Removal comes last because every earlier step reads the entry through inListId;
                // after it, that index points at the next item.
                sell_equipList.Remove(sell_equipList[PickedObj.inListId]);
            }
            UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(21, 1);
        }
        else
        {
            // Selling adds the price back; inListId indexes the bag without its unusable cards, as
            // the sale list was built.
            AudioSystem.PlaySe("V3_SE_001");
            // Selling credits the full shown price and records the same amount under 23.
            DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, num);
            UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(23, num);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.RemoveCard(MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Where((IkuseiCardList.SimpleCard item) => item.CardType != DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE).ElementAt(PickedObj.inListId));
        }
        // Stepping the remembered row back keeps focus next to the removed row after the rebuild;
        // a sale from row 2 refocuses row 1.
        lastOnSelectItemIndex--;
        lastOnSelectItemIndex = Mathf.Max(lastOnSelectItemIndex, 0);
        // Other UI refreshes first, then ReloadList rebuilds the rows from the updated stock and
        // bag.
        TalentPlanGame.Instance.UpdateAllUi();
        ReloadList(currentTabIndex);
    }

    /// <summary>
    /// Maps JINKI equipment ids 17 to 21 onto mission indices 0, 2, 4, 6 and 8, so id 19 finishes
    /// mission 4; any other id finishes nothing.
    /// </summary>
    private void BuyJinki(int id)
    {
        switch (id)
        {
            case 17:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission(0);
                break;
            case 18:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission(2);
                break;
            case 19:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission(4);
                break;
            case 20:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission(6);
                break;
            case 21:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission(8);
                break;
        }
    }

    /// <summary>
    /// Marks tab tabIndex as selected, sets the button and price captions from the language data,
    /// and rebuilds its list. tabIndex must be 0 or 1 to index the string arrays.
    /// </summary>
    public void ClickTab(int tabIndex)
    {
        for (int i = 0; i < Tabs.Length; i++)
        {
            bool flag = false;
            if (tabIndex == i)
            {
                flag = true;
            }
            Tabs[i].SetActive(!flag);
            FrontTabs[i].SetActive(flag);
        }
        // Switching tabs drops the remembered row, so focus starts at the first row of the new
        // list.
        lastOnSelectItemIndex = 0;
        itemLestSelectButton = null;
        ((TMP_Text)BuyButton).text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, BuyButtonStrings[tabIndex]);
        ((TMP_Text)ValueText).text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, valueStrings[tabIndex]);
        SetTopMessageImgColor(tabIndex);
        ReloadList(tabIndex);
    }

    private void SetTopMessageImgColor(int tabIndex)
    {
        if (tabIndex == 0)
        {
            ((Graphic)TopMessageImg).color = BuyColor;
        }
        else
        {
            ((Graphic)TopMessageImg).color = SoldColor;
        }
    }

    /// <summary>
    /// Clears all rows and builds new ones. On the buy tab, equipment rows come first and card rows
    /// follow, both from the island stock. On the sell tab there are only card rows, one for each
    /// usable card in the bag. Row numbering starts at 0 separately for equipment and for cards,
    /// and that number is what inListId holds.
    /// </summary>
    private void ReloadList(int tabIndex)
    {
        currentTabIndex = tabIndex;
        equipInfo.DestroyAll();
        List<IkuseiEquipmentList.EquipmenetList> list = new List<IkuseiEquipmentList.EquipmenetList>();
        List<IkuseiCardList.CardList> list2 = new List<IkuseiCardList.CardList>();
        if (tabIndex == 0)
        {
            Debug.Log((object)"購入リスト");
            // The stock is fetched for the island whenever the card stock is empty, which covers
            // the first open; both lists are replaced together.
            if (sell_cardList.Count == 0)
            {
                sell_cardList = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListsByIsland(currentIsland);
                sell_equipList = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetListsByIsland(currentIsland);
            }
            list = sell_equipList;
            list2 = sell_cardList;
        }
        else
        {
            Debug.Log((object)"売却リスト");
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count > 0)
            {
                // Cards of the unusable type are left out, so a bag holding only such cards gives
                // an empty sale list.
                List<IkuseiCardList.SimpleCard> list3 = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Where((IkuseiCardList.SimpleCard item) => item.CardType != DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE).ToList();
                if (list3.Count > 0)
                {
                    // Each kept card is looked up by id to get its name and price, and the
                    // looked-up entries are filtered on the unusable type once more.
                    list2 = (from item in list3.Select((IkuseiCardList.SimpleCard item) => DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(item.m_ID))
                             where item.CardType != DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE
                             select item).ToList();
                }
            }
        }
        int num = 0;
        // Shared by both loops so at most one row gets focus per rebuild.
        bool hasSelecter = false;
        foreach (IkuseiEquipmentList.EquipmenetList item2 in list)
        {
            GameObject gameObject = equipInfo.Create();
            IkuseEquipmentInfo component = gameObject.GetComponent<IkuseEquipmentInfo>();
            component.isCard = false;
            component.inListId = num;
            ((TMP_Text)component.EquipName).text = item2.m_EquipmentName;
            ((TMP_Text)component.Price).text = item2.Price.ToString();
            component.SetIcon(item2.EquipmentType);
            CheckAndSelectLastItem(num, component, ref hasSelecter);
            num++;
        }
        num = 0;
        foreach (IkuseiCardList.CardList item3 in list2)
        {
            GameObject gameObject2 = equipInfo.Create();
            IkuseEquipmentInfo component2 = gameObject2.GetComponent<IkuseEquipmentInfo>();
            component2.isCard = true;
            component2.inListId = num;
            ((TMP_Text)component2.EquipName).text = item3.m_ItemName;
            ((TMP_Text)component2.Price).text = item3.Price.ToString();
            component2.SetIcon("Card");
            CheckAndSelectLastItem(num, component2, ref hasSelecter);
            num++;
        }
    }

    /// <summary>
    /// Picks the row to focus. With lastOnSelectItemIndex at 0 or below, it takes the first row
    /// numbered 0; otherwise it takes the first row whose per-kind number equals
    /// lastOnSelectItemIndex. With lastOnSelectItemIndex 2 on the buy tab, equipment row 2 wins if
    /// it exists, else card row 2, and if neither exists no row is chosen. The chosen button is
    /// always remembered, but focus moves only while the item list is the active slot.
    /// </summary>
    public void CheckAndSelectLastItem(int index, IkuseEquipmentInfo info, ref bool hasSelecter)
    {
        if (hasSelecter || lastOnSelectItemIndex <= 0)
        {
            if (!hasSelecter && index == 0)
            {
                hasSelecter = true;
                itemLestSelectButton = info.selfButton;
                if (padHorSelectLogic == 1)
                {
                    SGPC.BindDefaultButtonAndAutoSelect(info.selfButton, 0.65f);
                }
            }
        }
        else if (index == lastOnSelectItemIndex)
        {
            hasSelecter = true;
            itemLestSelectButton = info.selfButton;
            if (padHorSelectLogic == 1)
            {
                SGPC.BindDefaultButtonAndAutoSelect(info.selfButton, 0.65f);
            }
        }
    }

    /// <summary>
    /// Unpicks the previous row before picking the new one, so only one row is highlighted at a
    /// time.
    /// </summary>
    public void PickListObj(IkuseEquipmentInfo newPickObj)
    {
        if ((Object)(object)PickedObj != (Object)null)
        {
            PickedObj.UnPick();
        }
        newPickObj.Pick();
        PickedObj = newPickObj;
    }

    public void PlayClose()
    {
        if (!isPlayingEnd)
        {
            isPlayingEnd = true;
            SAplayer.PlayRandomAnimOnEnd();
        }
    }

    public void DoClose()
    {
        Close();
    }
}
