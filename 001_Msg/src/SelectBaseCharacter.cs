/*
 * Builds the character selection page, where each tab button shows one title's characters as
 * pooled CharacterPanel entries with name, type art and a portrait for each rarity. Activating the
 * page wires tab clicks to ShowView, clicks the first tab, and installs gamepad handlers that move
 * between the tabs, the back button and the character list. ShowView locks gamepad input and swaps
 * the tab sprites before SetUpTabData rebuilds the list. SetUpTabData then unlocks input and
 * selects the panel at LastSelectCharacterIndex. Panels are reused by hiding them and later taking
 * the first hidden one, and the pool grows only when none is free.
 */
using DG.Tweening;
using DraIkuseiEnums;
using I2.Loc;
using RSG;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class SelectBaseCharacter : Page
{
    public static SelectBaseCharacter Instance;

    public bool OnTest = true;

    public List<Button> TabButtons = new List<Button>();

    public Sprite TabSelected;

    public Sprite TabUnSelected;

    public PoolBehaviour CharacterButton;

    private Button lastSelectTab_;

    public List<CharacterPanel> AllCharacterButtons = new List<CharacterPanel>();

    public Sprite[] TypeMiniIcons;

    public Sprite[] TypeBackgrounds;

    public Sprite[] TypeNRareBackgrounds;

    public Sprite[] TypeRareBackgrounds;

    public Sprite[] TrainnedIcons;

    public RectTransform CharacterContainer;

    public CanvasGroup canvasGroup;

    public Button BackButton;

    public SimpleGamePadCatcher SGPC;

    public int LastSelectCharacterIndex;

    /// <summary>
    /// Indexed by the numeric InclinationType, the same index used for the type sprite arrays, so
    /// every one of these arrays must cover its range.
    /// </summary>
    private string[] types = new string[4] { "", "sports", "intelli", "variety" };

    public override void OnActivatePage(PageOption opt)
    {
        base.OnActivatePage(opt);
        Instance = this;
        InitializeModal();
        // Invoking the first tab's click runs ShowView(0), so the page opens on the first title;
        // this must come after InitializeModal, which adds that listener.
        TabButtons[0].onClick.Invoke();
        AudioSystem.SwitchBgm("V3_BGM_067", true);
        SGPC.BindDefaultButtonAndAutoSelect(TabButtons[0], 0.65f);
        // The shoulder buttons step one tab left or right, clamped at both ends: from tab 0 LS
        // stays on 0, and from the last tab RS stays there.
        SGPC.LS_ButtonAction = delegate
        {
            if (lastSelectTab_ != null)
            {
                int a = TabButtons.IndexOf(lastSelectTab_);
                a--;
                a = Mathf.Max(a, 0);
                ShowView(a);
            }
        };
        SGPC.RS_ButtonAction = delegate
        {
            if (lastSelectTab_ != null)
            {
                int a = TabButtons.IndexOf(lastSelectTab_);
                a++;
                a = Mathf.Min(a, TabButtons.Count - 1);
                ShowView(a);
            }
        };
        SGPC.Axis_ButtonAction = delegate (Vector2 axis)
        {
            // b is true while a tab has gamepad focus; the stick moves sideways between the first
            // tab and the back button, and up or down between the tabs and the character list.
            bool b = TabButtons.Contains(SGPC.lastSelect);
            if (axis.x > 0.5f)
            {
                if (SGPC.lastSelect != null && SGPC.lastSelect == BackButton)
                {
                    SGPC.BindDefaultButtonAndAutoSelect(TabButtons[0], 0.1f);
                }
            }
            else if (axis.x < -0.5f)
            {
                if (b && lastSelectTab_ == TabButtons[0])
                {
                    SGPC.BindDefaultButtonAndAutoSelect(BackButton, 0.1f);
                }
            }
            else if (axis.y > 0.5f)
            {
                if (!b)
                {
                    // Up from the list steps the index back; going above index 0 returns focus to
                    // the current tab, otherwise the container scrolls to that panel.
                    LastSelectCharacterIndex--;
                    if (LastSelectCharacterIndex < 0)
                    {
                        SGPC.BindDefaultButtonAndAutoSelect(lastSelectTab_, 0f);
                    }
                    else
                    {
                        // Moves the container to the negated world y of the target panel over 0.5
                        // seconds.
                        CharacterContainer.DOLocalMoveY(0f - AllCharacterButtons[LastSelectCharacterIndex].transform.position.y, 0.5f);
                    }
                }
                else
                {
                    // With focus on a tab, up sets the index to -1, so the next down press raises
                    // it to 0, the first panel.
                    LastSelectCharacterIndex = -1;
                }
            }
            else if (axis.y < -0.5f)
            {
                LastSelectCharacterIndex++;
                // Clamped to the last panel; with 5 panels the index stays at 4 on further down
                // presses.
                LastSelectCharacterIndex = Mathf.Min(LastSelectCharacterIndex, AllCharacterButtons.Count - 1);
                CharacterContainer.DOLocalMoveY(0f - AllCharacterButtons[LastSelectCharacterIndex].transform.position.y, 0.5f);
            }
        };
    }

    private void InitializeModal()
    {
        for (int i = 0; i < TabButtons.Count; i++)
        {
            // A copy of i, so each listener keeps its own tab index rather than the loop
            // variable's final value.
            int id = i;
            TabButtons[i].onClick.AddListener(delegate
            {
                ShowView(id);
            });
        }
    }

    public void ShowView(int id)
    {
        // Rebuilds only when a different tab is chosen; clicking the current tab again does
        // nothing unless TypeRareBackgrounds is null.
        if (TabButtons[id] != lastSelectTab_ || TypeRareBackgrounds == null)
        {
            if ((bool)lastSelectTab_)
            {
                lastSelectTab_.GetComponent<Image>().sprite = TabUnSelected;
            }
            lastSelectTab_ = TabButtons[id];
            lastSelectTab_.GetComponent<Image>().sprite = TabSelected;
            // Selection restarts at the first panel, which SetUpTabData then focuses.
            LastSelectCharacterIndex = 0;
            SGPC.LockGamePadInput();
            // The tab index is offset by one to form the ProductTag, so tab 0 loads tag value 1.
            SetUpTabData((ProductTag)(id + 1));
        }
    }

    public void SetUpTabData(ProductTag title)
    {
        if (AllCharacterButtons.Count > 0)
        {
            // Every existing panel is relocked and hidden first, so panels the new list does not
            // claim stay hidden.
            for (int i = 0; i < AllCharacterButtons.Count; i++)
            {
                AllCharacterButtons[i].SetAllLock();
                AllCharacterButtons[i].gameObject.SetActive(value: false);
            }
        }
        List<CharacterGrothTable.CharacterList> listData = CharacterDataManager.Instance.GetCharacterListByTitle(title);
        for (int j = 0; j < listData.Count; j++)
        {
            // Reuses the first hidden panel; a new one is created from the pool and added to the
            // list only when all are active.
            CharacterPanel fromPool = AllCharacterButtons.Find((CharacterPanel item) => !item.gameObject.activeInHierarchy);
            if (!fromPool)
            {
                fromPool = CharacterButton.Create().GetComponent<CharacterPanel>();
                AllCharacterButtons.Add(fromPool);
            }
            fromPool.gameObject.SetActive(value: true);
            int num = (int)listData[j].InclinationType;
            // Sprite ids are left-padded with zeros to three characters ("7" becomes "007") before
            // the texture and portrait lookups use them.
            string id = listData[j].SpriteId.PadLeft(3, '0');
            fromPool.SetCharacterBaseInfo(new CharacterPanel.UiCharacterBaseInfo
            {
                m_ID = listData[j].m_ID,
                Name = CommonTextManager.Instance.GetCharacterName(listData[j].Name),
                TypeName = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, types[num]),
                DotTexture = CharacterDataManager.Instance.GetDotTextureById(id),
                TypeMiniIcon = TypeMiniIcons[num],
                TypeBackground = TypeBackgrounds[num],
                TrainnedIcon = TrainnedIcons[num],
                HasTrainned = false
            });
            // One pass for each rarity value from 0 to 3: rarity 0 uses the type-specific
            // TypeNRareBackgrounds[num], and higher rarities share TypeRareBackgrounds[k].
            for (int k = 0; k < 4; k++)
            {
                CardRarity cardRarity = (CardRarity)k;
                Sprite item = null;
                Sprite characterByRareAndId = CharacterDataManager.Instance.GetCharacterByRareAndId(cardRarity, id);
                item = ((k != 0) ? TypeRareBackgrounds[k] : TypeNRareBackgrounds[num]);
                fromPool.SetChar(k, item, characterByRareAndId);
                // OnTest decides whether every rarity is shown unlocked or locked.
                if (OnTest)
                {
                    fromPool.SetUnlockByRare(cardRarity);
                }
                else
                {
                    fromPool.SetLockByRare(cardRarity);
                }
            }
        }
        SGPC.UnlockGamePadInput();
        // Releases the input that ShowView locked, then moves focus to the first button of the
        // panel at LastSelectCharacterIndex.
        SGPC.BindDefaultButtonAndAutoSelect(AllCharacterButtons[LastSelectCharacterIndex].characterPack[0].button, 0.15f);
    }

    public void SetUnvisiable()
    {
        // Hides the page and disables interaction; blocksRaycasts is left as it is.
        canvasGroup.alpha = 0f;
        canvasGroup.interactable = false;
    }

    public void Back()
    {
        // Locks input and clears the selection before leaving, then opens TalentPlanMenu with a
        // fade and a cleared page history.
        SGPC.LockGamePadInputAndClearSelect();
        Browser.GoTo("TalentPlanMenu", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }
}
