/*
 * Shows one equipment entry. SetEquipment stores the item and shows its name. OnClick passes the
 * item and this entry to createPage. Gaining UI selection highlights the entry.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraBattleCreateEquipmentInfo : MonoBehaviour, ISelectHandler
{
    public RectTransform Container;
    public BattleEquipmentList thisEquipment;
    public DraBattleCreatePage createPage;
    public TextMeshProUGUI equipmentName;
    public Image PickBackground;
    public Button Self;

    public void SetEquipment(BattleEquipmentList battleEquipment)
    {
        thisEquipment = battleEquipment;
        equipmentName.text = thisEquipment.m_EquipmentName;
    }

    public void OnClick()
    {
        createPage.OnEquipmentClick(thisEquipment, this);
        AudioSystem.PlaySe("V3_SE_001");
    }

    public void OnSelect(BaseEventData eventData)
    {
        Pick();
    }

    public void Pick()
    {
        // Tweens the Container's local Y to the negative of this entry's world Y, over 0.5
        // seconds.
        Container.DOLocalMoveY(-transform.position.y, 0.5f);
        var newColor = PickBackground.color;
        // Alpha 1 shows the highlight. UnPick sets alpha 0 and leaves the Container where it is.
        newColor.a = 1;
        PickBackground.SetColor(newColor);
    }

    public void UnPick()
    {
        var newColor = PickBackground.color;
        newColor.a = 0;
        PickBackground.SetColor(newColor);
    }
}
