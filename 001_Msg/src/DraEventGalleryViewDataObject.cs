/*
 * Runs one result row in the gallery view: it holds its entry, shows the entry's text and reports
 * clicks to the view. Pick makes the background fully opaque with white text, and UnPick makes it
 * fully transparent with black text; both keep the background's RGB.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraEventGalleryViewDataObject : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private TextMeshProUGUI dataMessage;
    [SerializeField] private Image backgroundImg;
    [SerializeField] private DraEventGalleryView eventGalleryView;
    public CharacterEventGalleryData thisObjData;

    public void SetData(CharacterEventGalleryData data)
    {
        thisObjData = data;
        dataMessage.text = thisObjData.GalleryShowUpString;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        eventGalleryView.GalleryObjectPicked(this);
    }

    public void UnPick()
    {
        var deselectColor = backgroundImg.color;
        deselectColor.a = 0;
        dataMessage.color = Color.black;
        backgroundImg.SetColor(deselectColor);
    }

    public void Pick()
    {
        var pickedColor = backgroundImg.color;
        pickedColor.a = 1;
        dataMessage.color = Color.white;
        backgroundImg.SetColor(pickedColor);
    }

}
