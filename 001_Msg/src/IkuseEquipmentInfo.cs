/*
 * Displays one entry in the equipment shop list. Its icon is chosen from a set of sprites by a
 * type name or an equipment type value. Clicking passes the entry to the shop modal's PickListObj.
 * Pick and UnPick switch the highlight by setting the background alpha and the text color. Whether
 * the entry is a card is read back from the icon sprite currently shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IkuseEquipmentInfo : MonoBehaviour
{
    public int inListId;
    public Button selfButton;
    [Serializable]
    public class ItemIconType
    {
        public Sprite Accessory;
        public Sprite Weapon;
        public Sprite Body;
        public Sprite Head;
        public Sprite Foot;
        public Sprite Card;
    }
    public Image icon;
    public Image BG;
    public TMPro.TextMeshProUGUI EquipName;
    public TMPro.TextMeshProUGUI Price;
    public IkuseEquipmentShopModal ikuseEquipmentShopModal;
    public ItemIconType iconList;
    public bool isCard;
    public void SetIcon(string iconType)
    {
        switch (iconType)
        {
            case "Body":
                {
                    icon.sprite = iconList.Body;
                    break;
                }
            case "Card":
                {
                    icon.sprite = iconList.Card;
                    break;
                }
            // These names leave the icon unchanged, so it keeps whatever sprite it had before.
            case "Accessory":
            case "Head":
            case "Foot":
                {
                    break;
                }
            // Any other name, including an unknown one, gets the weapon icon.
            default:
                {
                    icon.sprite = iconList.Weapon;
                    break;
                }
        }
    }
    public void SetIcon(DraIkuseiEnums.EquipmentType iconType)
    {
        switch (iconType)
        {
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR:
                {
                    icon.sprite = iconList.Body;
                    break;
                }
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON:
                {
                    icon.sprite = iconList.Weapon;
                    break;
                }
            // These types leave the current sprite in place.
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR:
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES:
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY:
                {
                    break;
                }
            // Unlike the string overload, an unmatched value here gets the card icon, not the
            // weapon icon.
            default:
                {
                    icon.sprite = iconList.Card;
                    break;
                }
        }
    }
    public bool IsCard()
    {
        // True only while the card sprite is shown, so an entry whose type left the icon unchanged
        // reports whatever its earlier sprite implies.
        return icon.sprite == iconList.Card;
    }
    public void OnClick()
    {
        ikuseEquipmentShopModal.PickListObj(this);
    }

    public void Pick()
    {
        // Picked entries get a fully opaque background and white text. UnPick makes the background
        // fully transparent and the text black.
        var bgColor = BG.color;
        bgColor.a = 1;
        BG.SetColor(bgColor);
        Price.color = EquipName.color = Color.white;
    }

    public void UnPick()
    {
        var bgColor = BG.color;
        bgColor.a = 0;
        BG.SetColor(bgColor);
        Price.color = EquipName.color = Color.black; 
    }
}
