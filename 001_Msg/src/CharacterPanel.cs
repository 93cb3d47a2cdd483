/*
 * Shows one character's base info above a row of selection buttons, one for each rarity. Each
 * CharacterPack in characterPack is found by the integer value of a CardRarity, so the list order
 * must match the enum. SetChar binds ShowConfirmModal to a pack and sets its sprites. A click then
 * starts a new training character for Data.m_ID at that rarity and opens a confirm modal. Input
 * comes back only if the modal answers false. SetCharacterBaseInfo has to run before any click,
 * because ShowConfirmModal reads Data.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using TMPro;

public class CharacterPanel : MonoBehaviour
{
    /// <summary>
    /// Data for the panel header. HasTrainned can only switch the trained icon on. Only SetAllLock
    /// switches it off.
    /// </summary>
    public class UiCharacterBaseInfo {
        public int m_ID;
        public string Name;
        public string TypeName;
        public Texture2D DotTexture;
        public Sprite TypeMiniIcon;
        public Sprite TypeBackground;
        public Sprite TrainnedIcon;
        public bool HasTrainned;
    }

    [Serializable]
    public class CharacterPack {
        public Button button;
        public Image CenterType;
        public Image CenterIcon;
        public Image CenterLock;
        public DraIkuseiEnums.CardRarity Rare;
        public Action<DraIkuseiEnums.CardRarity> ClickEvent;
        /// <summary>
        /// This has to be called before a click, because the listener added in SetCharacter calls
        /// ClickEvent directly.
        /// </summary>
        public void BindClickEvent(Action<DraIkuseiEnums.CardRarity> clickEvent) {
            ClickEvent = clickEvent;
        }
        public void SetCharacter(DraIkuseiEnums.CardRarity rare, Sprite type, Sprite icon) {
            Rare = rare;
            // A null type sprite keeps whatever sprite CenterType already shows.
            if (type != null)
            {
                CenterType.sprite = type;
            }
            CenterIcon.sprite = icon;
            // The listener reads Rare when the button is clicked, not when the listener is added.
            button.onClick.AddListener(() => {
                ClickEvent(Rare);
            });
        }
        public void SetUnLock() {
            button.interactable = true;
            CenterLock.enabled = false;
            CenterType.enabled = true;
            CenterIcon.enabled = true;
        }

        public void SetLock()
        {
            button.interactable = false;
            CenterLock.enabled = true;
            CenterType.enabled = false;
            CenterIcon.enabled = false;
        }
    }

    public List<CharacterPack> characterPack = new List<CharacterPack>();
    public RawImage DotIcon;
    public TextMeshProUGUI CharacterName;
    public Image CardTypeIcon;
    public Image TypeBackground;
    public TextMeshProUGUI CardTypeName;
    public Image TrainnedIcon;

    public UiCharacterBaseInfo Data;

    /// <summary>
    /// The rarity's integer value is the list index. Unlike SetChar, this does no bounds check, so
    /// a value at or past the count throws.
    /// </summary>
    public void SetLockByRare(DraIkuseiEnums.CardRarity rare) {
        characterPack[(int)rare].SetLock();
    }

    public void SetAllLock() {
        // Locking everything also hides the trained icon. SetCharacterBaseInfo turns it back on
        // only when HasTrainned is true.
        TrainnedIcon.enabled = false;
        foreach (var item in characterPack)
        {
            item.SetLock();
        }
    }

    public void SetUnlockByRare(DraIkuseiEnums.CardRarity rare)
    {
        characterPack[(int)rare].SetUnLock();
    }

    public void SetUnlockAll()
    {
        foreach (var item in characterPack)
        {
            item.SetUnLock();
        }
    }

    public void SetCharacterBaseInfo (UiCharacterBaseInfo data) {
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

    public void SetType(Sprite typeMiniIcon, Sprite typeNrareBackground, string typeText) {
        CardTypeName.text = typeText;
        CardTypeIcon.sprite = typeNrareBackground;
    }

    public void SetChar(int rare, Sprite type, Sprite icon) {
        // A rarity with no matching pack is ignored. For example, rare 5 with four packs returns
        // here.
        if (rare >= characterPack.Count) { return; }
        characterPack[rare].BindClickEvent(ShowConfirmModal);
        characterPack[rare].SetCharacter((DraIkuseiEnums.CardRarity)rare, type, icon);
    }

    public void ShowConfirmModal(DraIkuseiEnums.CardRarity rare) {
        // Gamepad input and the selection canvas stay locked while the confirm modal is open. Only
        // a false result restores them, so a true result leaves them locked.
        SelectBaseCharacter.Instance.SGPC.LockGamePadInput();
        SelectBaseCharacter.Instance.canvasGroup.interactable = false;
        // The new training character is started before the player answers the confirm modal.
        MonoSingleton<DRAUserData>.Instance.StartNewIkuseiCharacter(Data.m_ID, rare);
        Browser.ShowModal<bool>("TalentDevelopConfirm", null).Then(res => {
            if (!res) {
                SelectBaseCharacter.Instance.canvasGroup.interactable = true;
                SelectBaseCharacter.Instance.SGPC.UnlockGamePadInput();
            }
        });
    }
}
