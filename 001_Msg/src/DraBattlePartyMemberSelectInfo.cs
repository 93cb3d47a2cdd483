/*
 * Drives one character row in the party member select list. SetCharacterBaseInfo fills the shared
 * name, type and dot image and stores Data. SetChar then fills one CharacterPack per rarity and
 * binds its click. A click passes that rarity and Data.m_ID to the owning modal's
 * SwitchTeamMember, so Data must be set before any rarity button is pressed. Lock and unlock calls
 * switch each rarity slot between a clickable portrait and a lock image.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattlePartyMemberSelectInfo : MonoBehaviour
{
    public RawImage DotIcon;
    public TextMeshProUGUI CharacterName;
    public Image CardTypeIcon;
    public Image TypeBackground;
    public TextMeshProUGUI CardTypeName;
    public Image TrainnedIcon;
    public DraBattlePartyMemberSelectModal memberSelectModal;
    public UiCharacterBaseInfo Data;

    [System.Serializable]
    public class CharacterPack
    {
        public Button button;
        public Image CenterType;
        public Image CenterIcon;
        public Image CenterLock;
        public DraIkuseiEnums.CardRarity Rare;
        public System.Action<DraIkuseiEnums.CardRarity> ClickEvent;
        public void BindClickEvent(System.Action<DraIkuseiEnums.CardRarity> clickEvent)
        {
            ClickEvent = clickEvent;
        }

        public void SetCharacter(DraIkuseiEnums.CardRarity rare, Sprite type, Sprite icon)
        {
            Rare = rare;
            // A null type sprite keeps whatever background the slot already showed.
            if (type != null)
                CenterType.sprite = type;
            CenterIcon.sprite = icon;
            // Clearing listeners first keeps a reused row from firing several clicks after it is
            // filled again.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                // Reads Rare when clicked, so it reports the rarity from the latest SetCharacter.
                // ClickEvent must already be bound, which SetChar does first.
                ClickEvent(this.Rare);
            });
        }

        public void SetUnLock()
        {
            button.interactable = true;
            CenterLock.enabled = false;
            CenterLock.gameObject.SetActive(false);
            CenterType.enabled = true;
            CenterIcon.enabled = true;
        }

        public void SetLock()
        {
            button.interactable = false;
            CenterLock.enabled = true;
            CenterLock.gameObject.SetActive(true);
            CenterType.enabled = false;
            CenterIcon.enabled = false;
        }
    }

    /// <summary>
    /// Slots are indexed by the integer rarity value, so slot 0 is rarity value 0.
    /// </summary>
    public List<CharacterPack> characterPack = new List<CharacterPack>();

    public void SetLockByRare(DraIkuseiEnums.CardRarity rare)
    {
        // Indexes directly with no count check, unlike SetChar.
        characterPack[(int) rare].SetLock();
    }

    public void SetAllLock()
    {
        // The trained icon is hidden here and only SetCharacterBaseInfo turns it back on, so a
        // reused row shows it only when the new data has HasTrainned set.
        TrainnedIcon.enabled = false;
        foreach (var pack in characterPack)
        {
            pack.SetLock();
        }
    }

    public void SetUnlockByRare(DraIkuseiEnums.CardRarity rare)
    {
        characterPack[(int)rare].SetUnLock();
    }

    public void SetUnlockAll()
    {
        foreach (var pack in characterPack)
        {
            pack.SetUnLock();
        }
    }

    public void SetCharacterBaseInfo(UiCharacterBaseInfo data)
    {
        Data = data;
        DotIcon.texture = data.DotTexture;
        CharacterName.text = data.Name;
        CardTypeName.text = data.TypeName;
        CardTypeIcon.sprite = data.TypeMiniIcon;
        TypeBackground.sprite = data.TypeBackground;
        TrainnedIcon.sprite = data.TrainnedIcon;
        if (data.HasTrainned)
        {
            TrainnedIcon.enabled = true;
        }
    }

    public class UiCharacterBaseInfo
    {
        public int m_ID;
        public string Name;
        public string TypeName;
        public Texture2D DotTexture;
        public Sprite TypeMiniIcon;
        public Sprite TypeBackground;
        public Sprite TrainnedIcon;
        public bool HasTrainned;
    }

    public void SetType(Sprite typeMiniIcon,Sprite typeNrareBackground,string typeText)
    {
        CardTypeName.text = typeText;
        CardTypeIcon.sprite = typeNrareBackground;
    }

    public void SetChar(int rare, Sprite type, Sprite icon)
    {
        // Rarities with no matching slot are ignored, e.g. rare 4 with four slots returns here.
        if (rare >= characterPack.Count)
        {
            return;
        }
        characterPack[rare].BindClickEvent(SwitchToThisCharacter);
        characterPack[rare].SetCharacter((DraIkuseiEnums.CardRarity)rare, type, icon);
    }

    public void SwitchToThisCharacter(DraIkuseiEnums.CardRarity rare)
    {
        memberSelectModal.SwitchTeamMember(rare, Data.m_ID);
    }
}
