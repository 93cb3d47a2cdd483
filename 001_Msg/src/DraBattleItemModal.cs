/*
 * Shows the battle equipment bag in a tabbed modal. Activation resets the result, opens tab 0,
 * makes the first tab the gamepad default and sets cancel to play a sound, lock gamepad input and
 * close. A tab click restyles every tab and rebuilds the pooled item list from the bag, filtered
 * by the equipment type for that tab. Clicking an entry moves the single picked highlight to it
 * and shows its description.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattleItemModal : Modal
{
    public Sprite onSelectingSprite;
    public Sprite unSelectingSprite;
    public Button[] Tabs;
    public GameObject[] FrontButtonLine;
    public PoolBehaviour ItemInfo;
    public TextMeshProUGUI Description;
    private DraBattleItemInfo PickedItemInfo;
    public SimpleGamePadCatcher SGPC;
    public override void OnActivateWidget(ModalOption Option)
    {
        // Reset on every activation before any tab or item is handled.
        ModalResult = -1;
        OnTabClick(0);
        SGPC.BindDefaultButtonAndAutoSelect(Tabs[0],0.25f);
        SGPC.Cancel_ButtonDownAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_004");
            SGPC.LockGamePadInputAndClearSelect(true);
            CloseModal();
        };
    }

    public void OnTabClick(int tabIndex)
    {
        // The chosen tab's front line is hidden and the tab shows the selected sprite, while every
        // other tab is shown with the unselected sprite and its front line.
        FrontButtonLine[tabIndex].SetActive(false);
        Tabs[tabIndex].gameObject.SetActive(true);
        Tabs[tabIndex].image.sprite = onSelectingSprite;
        for (int i = 0; i < Tabs.Length; i++)
        {
            if (i!=tabIndex)
            {
                FrontButtonLine[i].SetActive(true);
                Tabs[i].gameObject.SetActive(true);
                Tabs[i].image.sprite = unSelectingSprite;
            }
        }
        UpdateItemList(tabIndex);
    }

    private void UpdateItemList(int tabIndex)
    {
        ItemInfo.DestroyAll();
        // Tab index maps to equipment type value by adding one, so tab 0 lists items whose type
        // value is 1.
        var equipType = (DraIkuseiEnums.EquipmentType)(tabIndex + 1);
        var itemsInBag = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag;
        var itemsToShow = itemsInBag.Where(i => i.EquipmentType == equipType).ToList();
        
        // Despite its name, this flag turns true once the first entry has been made the gamepad
        // default. Later entries are skipped, and an empty list binds no new default.
        var isFirstItem = false;
        foreach (var i in itemsToShow)
        {
            var tmp = ItemInfo.Create().GetComponent<DraBattleItemInfo>();
            tmp.SetEquipment(i);
            if (!isFirstItem)
            {
                isFirstItem = true;
                SGPC.BindDefaultButtonAndAutoSelect(tmp.self, 0.1f);
            }
        }
    }

    public void ItemClick(DraBattleItemInfo info)
    {
        // On the first click nothing is picked yet, so only the new entry is highlighted.
        if (PickedItemInfo != null)
        {
            PickedItemInfo.UnPick();
        }
        info.Pick();
        PickedItemInfo = info;
        // Literal backslash-n pairs in the stored description become real line breaks before
        // display.
        Description.text = info.equipmentList.m_Description.Replace("\\n", "\n");
    }

    public void CloseModal()
    {
        Close();
    }
}
