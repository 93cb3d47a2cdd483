/*
 * Runs one party slot: it shows a character's dot texture, or a cleared, transparent image for an
 * empty slot. Picking copies the button's highlighted color into its normal color and the
 * background; unpicking sets both to black. A click plays a sound and hands this slot to the page,
 * which picks it and unpicks the others. Select and deselect tint the background only while the
 * slot is not picked.
 */
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraBattlePartyPageMemberInfo:MonoBehaviour
{
    public DraBattlePartyPage BattlePartyPage;
    public Image SelectedBackground;
    
    public Button Self;
    public RawImage CharacterImg;
    public CharacterGrothTable.CharacterList characterList;
    public bool isOnPick;

    /// <summary>
    /// A null character hides the image but leaves characterList at its previous value. In every
    /// case the slot ends unpicked.
    /// </summary>
    public void ReSetInfo(CharacterGrothTable.CharacterList character)
    {
        if (character == null)
        {
            CharacterImg.texture = null;
            CharacterImg.SetAlpha(0);
        }
        else
        {
            var idString = character.SpriteId.PadLeft(3, '0');
            CharacterImg.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(idString);
            CharacterImg.SetAlpha(1);
            characterList = character;
        }

        UnPick();
    }

    private void OnSelect(BaseEventData eventData)
    {
    }

    public void Pick()
    {
        isOnPick = true;
        var colors = Self.colors;
        colors.normalColor = Self.colors.highlightedColor;
        Self.colors = colors;
        var normalColor = Self.colors.highlightedColor;
        SelectedBackground.SetColor( normalColor);
    }

    public void UnPick()
    {
        isOnPick = false;
        var colors = Self.colors;
        colors.normalColor = Color.black;
        Self.colors = colors;
        var normalColor = Self.colors.normalColor;
        SelectedBackground.SetColor( normalColor);
    }

    public void OnMemberClick()
    {
        AudioSystem.PlaySe("V3_SE_001");
        BattlePartyPage.UpdateCharacterInfo(this);
    }

    /// <summary>
    /// Shows the button's pressed color as feedback, unless the slot is already picked.
    /// </summary>
    public void OnSelect()
    {
        if (!isOnPick)
        {
            var normalColor = Self.colors.pressedColor;
            SelectedBackground.SetColor(normalColor);
        }
    }

    public void OnDeselect()
    {

        if (!isOnPick)
        {
            
            SelectedBackground.SetColor(Color.black);
        }
    }
}
