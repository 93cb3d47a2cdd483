/*
 * Hands this card's character to the gallery menu, which searches for it and opens the view.
 */
using Sirenix.Utilities;
using UnityEngine;

public class DraEventGalleryCharacterCard : MonoBehaviour
{
    [SerializeField]private DraEventGalleryMenu eventGalleryMenu;
    public CharacterGrothTable.CharacterList characterData;
    public void CardClick()
    {
        eventGalleryMenu.GoRoEventGalleryView(characterData);
    }
}
