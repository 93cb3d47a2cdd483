/*
 * One entry in the equipment list. A click plays a sound and reports to the owning
 * DraBattleEquipmentModal. Event-system selection, such as gamepad navigation, highlights the
 * entry through Pick, and UnPick removes the highlight.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class DraBattleEquipmentInfo : MonoBehaviour, ISelectHandler
{
    public RectTransform Cointainer;
    public Image SelectedBG;
    public TextMeshProUGUI EquipmentName;
    public IkuseiEquipmentList.SimpleEquipment EquipmentList;
    public DraBattleEquipmentModal equipmentModal;
    public Button self;

    public void OnClick()
    {
        AudioSystem.PlaySe("V3_SE_001");
        equipmentModal.OnEquipmentClick(this);
    }

    public void OnSelect(BaseEventData eventData)
    {
        Pick();
    }

    public void Pick()
    {
        // Over 0.5 seconds, tweens the list container's local Y to the negative of this entry's
        // world Y.
        Cointainer.DOLocalMoveY(-this.transform.position.y, 0.5f);
        var alpa = SelectedBG.color;
        alpa.a = 1;
        SelectedBG.SetColor(alpa);
        EquipmentName.SetColor(Color.black);
    }

    public void UnPick()
    {
        var alpa = SelectedBG.color;
        alpa.a = 0;
        SelectedBG.SetColor(alpa);
        EquipmentName.SetColor(Color.white);
    }
}
