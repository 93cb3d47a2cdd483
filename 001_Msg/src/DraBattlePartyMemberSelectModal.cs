/*
 * Lets the player replace one member of a battle party. Activation reads the party index, slot
 * index and party page from the option. It shows the slot's current member in a header, then opens
 * the first product tab. A tab lists each of its characters as a row with four rarity buttons,
 * locked unless the rarity is recorded in prefs. Picking a rarity builds new character data, shows
 * it in the header, then Back writes it into the party, refreshes the page, saves and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraCharacterSkill;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattlePartyMemberSelectModal : Modal
{
	public bool OnTest = true;
	public List<Button> TabButtons = new List<Button>();
	public List<DraBattlePartyMemberSelectInfo> AllCharacterButtons = new List<DraBattlePartyMemberSelectInfo>();
	/// <summary>
	/// Indexed by inclination type value. Index 0 is the placeholder for type 0.
	/// </summary>
	string[] types = new string[]{
		"None","スポーツタイプ","インテリタイプ","バラエティタイプ"
	};
	public TextMeshProUGUI OriCharacterLv;
	public Image OriCharacterIcon;
	public Image OriCharacterTypeBackground;
	public Image OriCharacterRareIcon;
	public Sprite[] CharacterRareSprites;
	public Sprite TabSelected;
	public Sprite TabUnSelected;
	Button lastSelectTab_;

	public Sprite[] TypeRareBackgrounds;
	public PoolBehaviour CharacterButton;
	public Sprite[] TypeMiniIcons;
	public Sprite[] TypeBackgrounds;
	public Sprite[] TypeNRareBackgrounds;
	public Sprite[] TrainnedIcons;

	int TeamIndex;
	int CharacterIndex;
	DraBattlePartyPage DraBattlePartyPage;
	DraBattlePartyPageMemberInfo MemberInfo;
	private DRAUserData.CharacterIkuseiData SwitchGoalCharacter;
	public SimpleGamePadCatcher SGPC;

	public override void OnActivateWidget(ModalOption Option)
	{
		ModalResult = -1;
		// Option.Param must hold a DraBattlePartyMembetSelectModalOption, or this cast throws.
		DraBattlePartyMembetSelectModalOption opt = (DraBattlePartyMembetSelectModalOption) Option.Param;
		TeamIndex = opt.PartyIndex;
		CharacterIndex = opt.CharacterIndex;
		DraBattlePartyPage = opt.page;
		MemberInfo = opt.info;
		SetUpOriMemberMessage();
		InitializeModal();
		ShowView(0);
		SGPC.LS_ButtonAction = () =>
		{
			// Shoulder buttons step one tab from the current one and clamp to the ends. At tab 0,
			// LS yields -1 and is clamped to 0, and ShowView then does nothing since the tab is
			// unchanged.
			int nextTabNum = TabButtons.IndexOf(lastSelectTab_);
			nextTabNum--;
			nextTabNum = Mathf.Max(nextTabNum, 0);
			ShowView(nextTabNum);
		};
		SGPC.RS_ButtonAction = () =>
		{
			int nextTabNum = TabButtons.IndexOf(lastSelectTab_);
			nextTabNum++;
			nextTabNum = Mathf.Min(nextTabNum,TabButtons.Count-1);
			ShowView(nextTabNum);
		};
	}

	private void InitializeModal()
	{
		for (int i = 0; i < TabButtons.Count; i++)
		{
			var tempI = i;
			TabButtons[i].onClick.AddListener(() =>
			{
				ShowView(tempI);
			});
		}
	}

	/// <summary>
	/// The header shows the chosen replacement if there is one, otherwise the member now in the
	/// slot.
	/// </summary>
	void SetUpOriMemberMessage()
	{
		DRAUserData.CharacterIkuseiData oriData;
		if (SwitchGoalCharacter != null)
		{
			oriData = SwitchGoalCharacter;
		}
		else
		{
			// A slot index at or past the party's member count is an empty slot, e.g. index 2 in a
			// two-member party. The header images are blanked and hidden, and the level shows only
			// its label.
			if (CharacterIndex >= MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex) TeamIndex].Count)
			{
				OriCharacterIcon.sprite = OriCharacterTypeBackground.sprite = OriCharacterRareIcon.sprite = null;
				OriCharacterIcon.SetAlpha(0);
				OriCharacterTypeBackground.SetAlpha(0);
				OriCharacterRareIcon.SetAlpha(0);
				OriCharacterLv.text = "LV ";
				return;
			}
			oriData = MonoSingleton<DRAUserData>.Instance.BattleData.PartyCharacterBattleDataDictionary[(DraIkuseiEnums.PartyIndex) TeamIndex][CharacterIndex];
		}
		OriCharacterIcon.sprite = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId(
			oriData.CharacterInfo.CardRarity, oriData.CharacterInfo.SpriteId.PadLeft(3, '0'));
		OriCharacterIcon.SetAlpha(1);
		OriCharacterLv.text = "LV" + oriData.Property.BaseProperty.m_Lv;
		
		int rare = (int)oriData.CharacterInfo.CardRarity;
		int type = (int)oriData.CharacterInfo.InclinationType;

		Sprite typeBg = null;
		// Rarity 0 takes a background chosen by inclination type, and higher rarities take one
		// chosen by rarity. SetUpTabData applies the same rule.
		if (rare == 0)
		{
			typeBg = TypeNRareBackgrounds[type];
		}
		else
		{
			typeBg = TypeRareBackgrounds[rare];
		}
		OriCharacterTypeBackground.sprite = typeBg;
		OriCharacterTypeBackground.SetAlpha(1);
		OriCharacterRareIcon.sprite = CharacterRareSprites[rare];
		OriCharacterRareIcon.SetAlpha(1);
	}

	/// <summary>
	/// Builds fresh data for the chosen character at the clicked rarity and loads it. It stores
	/// that as the replacement and redraws the header, then Back commits it and closes.
	/// </summary>
	public void SwitchTeamMember(DraIkuseiEnums.CardRarity rare,int character_m_ID)
	{
		var nowCharacter = new DRAUserData.CharacterIkuseiData();
		var charaInfo = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(character_m_ID);
		nowCharacter.SetIkuseiCharacter(charaInfo.m_ID, rare);
		nowCharacter.DoLooadAll(false);
		SwitchGoalCharacter = nowCharacter;
		SetUpOriMemberMessage();
		Back();
	}

	public void RefreshPartyPage()
	{
		DraBattlePartyPage.RefreshPartyPage();
	}

	/// <summary>
	/// Replaces the learned skills with a random set drawn from the active skill list. Picks are
	/// independent, so one skill can appear more than once.
	/// </summary>
	void SetRandomSkill(DRAUserData.CharacterIkuseiData characterData)
	{
		characterData.LearnedSkills = new CharacterSkillPack();
		List<SkillNamePack> skillNamePacks = new List<SkillNamePack>();
		// Random.Range with int bounds excludes the upper one, so this gives 1 to 5 skills.
		int n = UnityEngine.Random.Range(1, 6);
		for (int i = 0; i < n; i++)
		{
			SkillNamePack s = new SkillNamePack();
			CharacterSkillBase c = new CharacterSkillBase();
			List<DraIkuseiEnums.SkillId> ids = DataConvertBase<SkillDataManager>.Instance.GetActiveSkillIDList();
			var id = ids[UnityEngine.Random.Range(0, ids.Count)];
			var _c = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(id);
			c.Set(_c);
			s.Set(c);
			skillNamePacks.Add(s);
		}
		
		characterData.LearnedSkills.SetNewLeranedSkills(skillNamePacks);
	}

	/// <summary>
	/// Replaces the equipment with a fresh set and fills each slot type value 1 to 5 at random.
	/// </summary>
	void SetRandomEquipment(DRAUserData.CharacterIkuseiData characterData)
	{
		characterData.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
		for (int i = 1; i < 6; i++)
		{
			// Range(1, 11) yields 1 to 10, and values 6 to 10 pass, so each slot is filled half
			// the time.
			if (UnityEngine.Random.Range(1, 11) >5)
			{
				var s = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists().Where(item =>
				{
					return (int) item.EquipmentType == i;
				}).ToList();
				// A slot type with no equipment in the master list stays empty.
				if (s.Count == 0)
				{
					continue;
				}
				var a = UnityEngine.Random.Range(0, s.Count);
				var i_ = s[a];
				switch ((DraIkuseiEnums.EquipmentType) i)
				{
					case DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON:
						characterData.EquipmentInfo.Weapon.Set(i_);
						break;
					case DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR:
						characterData.EquipmentInfo.HeadGear.Set(i_);
						break;
					case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR:
						characterData.EquipmentInfo.Armor.Set(i_);
						break;
					case DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES:
						characterData.EquipmentInfo.Shoes.Set(i_);
						break;
					case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY:
						characterData.EquipmentInfo.Accessory.Set(i_);
						break;
				}
			}
		}
	}

	/// <summary>
	/// Redraws only when the tab actually changes, or when TypeRareBackgrounds is null. Tab id maps
	/// to product tag id+1, so tab 0 shows tag value 1.
	/// </summary>
	public void ShowView(int id)
	{
		if (TabButtons[id] != lastSelectTab_ || TypeRareBackgrounds == null)
		{
			if (lastSelectTab_)
				lastSelectTab_.GetComponent<Image>().sprite = TabUnSelected;
			lastSelectTab_ = TabButtons[id];
			lastSelectTab_.GetComponent<Image>().sprite = TabSelected;
			SetUpTabData((DraIkuseiEnums.ProductTag) (id+1));
		}
	}

	public void SetUpTabData(DraIkuseiEnums.ProductTag title)
	{
		// Every row is locked and hidden first, so the rows reactivated below are exactly this
		// tab's characters.
		if (AllCharacterButtons.Count > 0)
		{
			for (int i = 0; i < AllCharacterButtons.Count; i++)
			{
				AllCharacterButtons[i].SetAllLock();
				AllCharacterButtons[i].gameObject.SetActive(false);
			}
		}

		{
			var list = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListByTitle(title);

			for (int i = 0; i < list.Count; i++)
			{
				// Reuses any hidden row and creates one from the pool only when none is left, so
				// the row list grows to the largest tab seen.
				var button = AllCharacterButtons.Find((item) => { return ! item.gameObject.activeInHierarchy; });
				if (!button)
				{
					button = CharacterButton.Create().GetComponent<DraBattlePartyMemberSelectInfo>();
					AllCharacterButtons.Add(button);
				}
				button.gameObject.SetActive(true);

				int type = (int)list[i].InclinationType;
				var _spriteId = list[i].SpriteId.PadLeft(3, '0');
				button.SetCharacterBaseInfo(new DraBattlePartyMemberSelectInfo.UiCharacterBaseInfo
				{
					m_ID = list[i].m_ID,
					Name = DataConvertBase<CommonTextManager>.Instance.GetCharacterName(list[i].Name),
					TypeName = types[type],
					DotTexture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(_spriteId),
					TypeMiniIcon = TypeMiniIcons[type],
					TypeBackground = TypeBackgrounds[type],
					TrainnedIcon = TrainnedIcons[type],
					HasTrainned = false
				});

				// Each character gets four rarity buttons, values 0 to 3. The rarity-0 button of
				// the first character becomes the gamepad default.
				for (int j = 0; j < 4; j++)
				{
					if (i == 0 && j == 0)
					{
						SGPC.BindDefaultButtonAndAutoSelect(button.characterPack[0].button,0.15f);
					}
					var rare = (DraIkuseiEnums.CardRarity) j;
					Sprite type_ = null;
					Sprite icon = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId(rare,
						_spriteId);
					if (j == 0)
					{
						type_ = TypeNRareBackgrounds[type];
					}
					else
					{
						type_ = TypeRareBackgrounds[j];
					}
					// Filled before the lock state is set, so the lock or unlock call below
					// decides what the slot finally shows.
					button.SetChar(j, type_, icon);
					// A rarity unlocks when the '|'-separated EndIkuseiChara list holds the key
					// lowercase-rarity_id.
					string cid = $"{rare.ToString().ToLower()}_{list[i].m_ID}";
					if (PrefsFormatter.GetString("EndIkuseiChara","").Split('|').Contains(cid))
					{
						button.SetUnlockByRare(rare);
					}
					else
					{
						button.SetLockByRare(rare);
					}
				}
			}
		}
	}

	public void Back()
	{
		// Closing without a pick leaves the party untouched. With one, the slot is replaced, the
		// party page is redrawn and party data is saved before closing.
		if (SwitchGoalCharacter != null)
		{
			Debug.Log("change team member to : " + SwitchGoalCharacter.CharacterInfo.NameShort);
			MonoSingleton<DRAUserData>.Instance.BattleData.ChangeMemberToParty(
				(DraIkuseiEnums.PartyIndex) TeamIndex, SwitchGoalCharacter, CharacterIndex);
			RefreshPartyPage();
			MonoSingleton<DRAUserData>.Instance.BattleData.SavePartyData();
		}
		Close();
	}
}
