/*
 * One entry in the battle item list, bound to an equipment record through SetEquipment. A click
 * plays a sound and reports to the owning DraBattleItemModal. Event-system selection highlights
 * the entry through Pick, and UnPick clears the highlight.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class DraBattleItemInfo : MonoBehaviour, ISelectHandler
{
    public RectTransform Cointainer;
    public IkuseiEquipmentList.SimpleEquipment equipmentList;
    public DraBattleItemModal itemModal;
    public TextMeshProUGUI EquipmentName;
    public Image PickBackground;
    public Button self;

    /// <summary>
    /// Stores the record and its name and starts the entry without a highlight.
    /// </summary>
    public void SetEquipment(IkuseiEquipmentList.SimpleEquipment equipment)
    {
        equipmentList = equipment;
        EquipmentName.SetText(equipment.m_EquipmentName);
        UnPick();
    }

    public void OnClick()
    {
        AudioSystem.PlaySe("V3_SE_001");
        itemModal.ItemClick(this);
    }

    public void OnSelect(BaseEventData eventData)
    {
        Pick();
    }

    public void Pick()
    {
        // Unlike the equipment entry, this tweens the container's world Y, not its local Y, to the
        // negative of the entry's world Y.
        Cointainer.DOMoveY(-this.transform.position.y, 0.5f);
        var alpa = PickBackground.color;
        alpa.a = 1;
        PickBackground.SetColor(alpa);
        EquipmentName.SetColor(Color.black);
    }

    public void UnPick()
    {
        var alpa = PickBackground.color;
        alpa.a = 0;
        PickBackground.SetColor(alpa);
        EquipmentName.SetColor(Color.white);
    }
}
