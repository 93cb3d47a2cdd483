/*
 * Shows a modal where the player previews skill level-ups, either for one of four inclination tabs
 * or for skills already learned, keeps a running fragment cost for those previews, and saves them
 * after two dialogs. On activation it reads the learn limit for the card rarity, wires the gamepad
 * callbacks and calls init, which clicks the first tab. ChangeTab then rebuilds the pooled rows
 * through ShowUI or ShowLearnedSkill and re-applies pending previews through CheckLastPreview.
 * RedCost, BlueCost and GreenCost are changed only through DoAddFragmentCost and
 * DoRemoveFragmentCost, or zeroed after a save. LearnSkill checks the group limit and the fragment
 * balance, asks for confirmation, then deducts the totals and stores the new levels. The
 * isNeedWaiting flag makes the Y, cancel, DoBack and PlayClose paths return early while a tab
 * rebuild, dialog or close animation is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DraCharacterSkill;
using TMPro;
using RSG;

#pragma warning disable 618

public class CharacterSkillModal : Modal
{
    /// <summary>
    /// When true, LearnSkill and DoBack skip the fragment balance check, but doSaveSkill still
    /// subtracts the pending totals from the balances.
    /// </summary>
    public bool FreeToLearn = false;
    public PoolBehaviour SkillPoolObject;

    /// <summary>
    /// Indexed by tab: clicking AllTabs[i] shows tab i, and AllFrontTabs[i] is the overlay enabled
    /// only for the shown tab, so AllFrontTabs must have at least as many entries as AllTabs.
    /// </summary>
    public Button[] AllTabs;
    public Image[] AllFrontTabs;

    /// <summary>
    /// Banner sprite per tab index; it needs an entry for every tab.
    /// </summary>
    public Sprite[] OnTopBannerColor;
    public Image TopBanner;

    /// <summary>
    /// Index of the tab on show; the shoulder buttons step it cyclically, and doSaveSkill reuses it
    /// to rebuild the same tab after saving.
    /// </summary>
    private int lastTabIndex;
    private Button lastSelectButton;

    public RectTransform hightLightSelect;
    public RectTransform hightLightContent;

    public RectTransform TopEndLine;
    public RectTransform BottomEndLine;
    public RectTransform TopLine;
    public RectTransform BottomLine;

    //Skill
    public RectTransform SkillDescriptionContainer;
    public RectTransform SkillDescriptionBase;
    public RectTransform SkillDescription;
    public TextMeshProUGUI SkillDescriptionText;

    public UiSkillListInfo CurrentSelectSkill;

    //Fragment
    public TextMeshProUGUI RedFragmentText;
    public TextMeshProUGUI BlueFragmentText;
    public TextMeshProUGUI GreenFragmentText;

    /// <summary>
    /// Sums of the fragment costs of all levels now in preview; the counts on screen are balance
    /// minus these.
    /// </summary>
    public int RedCost;
    public int BlueCost;
    public int GreenCost;

    /// <summary>
    /// Rows of the tab on show, in display order, rebuilt on each ChangeTab; the gamepad selection
    /// indexes this list.
    /// </summary>
    public List<UiSkillListInfo> CurrentSkillButtonList = new List<UiSkillListInfo>();
    /// <summary>
    /// Every pooled row created so far, reused across tabs; it only grows in this class, and rows
    /// not in use are inactive.
    /// </summary>
    public List<UiSkillListInfo> CurrentSkillList = new List<UiSkillListInfo>();
    /// <summary>
    /// One entry per previewed level, so a group can appear several times; the highest level per
    /// group is what counts.
    /// </summary>
    public List<CharacterSkillBase> PreviewLeranList = new List<CharacterSkillBase>();
    public List<UiSkillListInfo> PreviewSkillList = new List<UiSkillListInfo>();

    public Color DefaultTextColor = Color.white;
    public Color OnCostTextColor = Color.red;

    /// <summary>
    /// Keeps the tab sound from playing on the first ChangeTab, the one triggered from init.
    /// </summary>
    public bool firstSkil = true;

    /// <summary>
    /// Set true when the player keeps a group count above maxLimit, and false once a replacement or
    /// removal brings it back within the limit.
    /// </summary>
    public bool OverLearned = false;
    public bool isNeedWaiting = false;

    public SimpleAnimplayer SAplayer;

    /// <summary>
    /// Largest number of distinct skill groups, learned and previewed together, before
    /// CheckIsOnLearnLimit intervenes.
    /// </summary>
    protected int maxLimit = 0;

    /// <summary>
    /// Gamepad position in CurrentSkillButtonList; it is clamped at both ends rather than wrapped.
    /// </summary>
    private int currentSelectIndex = 0;

    public SimpleGamePadCatcher SGPC;

    public int MaxLimit
    {
        get { return maxLimit; }
    }

    public override void OnActivateWidget(ModalOption Option)
    {
        base.OnActivateWidget(Option);
        ModalResult = false;

            // The rarity's integer value indexes the limit table, so the table needs an entry for
            // every rarity value.
            maxLimit = GameMainParameter.Instance.CharacterLearnSkillLimitByRarity[(int)MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.CardRarity];

            UpdateFragmentUi();
            init();

            // Shoulder buttons wrap: RS on the last tab goes to tab 0, and LS on tab 0 goes to the
            // last tab.
            SGPC.RS_ButtonAction = () => {
                lastTabIndex += 1;
                if (lastTabIndex >= AllTabs.Length)
                {
                    lastTabIndex = 0;
                }
                ChangeTab(lastTabIndex);
            };
            SGPC.LS_ButtonAction = () => {
                lastTabIndex -= 1;
                if (lastTabIndex < 0)
                {
                    lastTabIndex = AllTabs.Length - 1;
                }
                ChangeTab(lastTabIndex);
            };
            SGPC.Y_ButtonDownAction = () => {
                if (isNeedWaiting)
                {
                    return;
                }
                AudioSystem.PlaySe("V3_SE_005");
                LearnSkill();
            };
            SGPC.Cancel_ButtonDownAction = () => {
                if (isNeedWaiting)
                {
                    return;
                }
                AudioSystem.PlaySe("V3_SE_004");
                DoBack();
            };
            // The vertical branches return first, so a diagonal past the 0.5 dead zone on both
            // axes only moves the selection. Horizontal input raises or lowers the selected row's
            // preview level.
            SGPC.Axis_ButtonAction = (Axis) => {
                if (Axis.y > 0.5f)
                {
                    if (CurrentSkillButtonList.Count > 0)
                    {
                        currentSelectIndex -= 1;
                        currentSelectIndex = Mathf.Max(currentSelectIndex, 0);
                        CurrentSelectSkill = CurrentSkillButtonList[currentSelectIndex];
                    }
                    return;
                }
                else if (Axis.y < -0.5f)
                {
                    if (CurrentSkillButtonList.Count > 0)
                    {
                        currentSelectIndex += 1;
                        currentSelectIndex = Mathf.Min(currentSelectIndex, CurrentSkillButtonList.Count - 1);
                        CurrentSelectSkill = CurrentSkillButtonList[currentSelectIndex];
                    }
                    return;
                }
                if (Axis.x > 0.5f)
                {
                    if (CurrentSelectSkill != null)
                    {
                        CurrentSelectSkill.AddLevel();
                    }
                    return;
                }
                else if (Axis.x < -0.5f)
                {
                    if (CurrentSelectSkill != null)
                    {
                        CurrentSelectSkill.DownLevel();
                    }
                    return;
                }
            };
    }

    public void init()
    {

        // Copying i into id gives each listener its own index; a lambda capturing the loop
        // variable would see AllTabs.Length when clicked.
        for (int i = 0; i < AllTabs.Length; i++)
        {
            var id = i;
            AllTabs[i].onClick.AddListener(() => { ChangeTab(id); });
        }
        // Invoking the click runs ChangeTab(0) and builds the first list; AllTabs must not be
        // empty.
        AllTabs[0].onClick.Invoke();
        SGPC.BindDefaultButtonAndAutoSelect(AllTabs[0], 0.65f);
    }

    public void ChangeTab(int index)
    {
        isNeedWaiting = true;
        if (!firstSkil)
        {
            MonoSingleton<AudioSystem>.Instance.PlaySeDelay("V3_SE_005", 0.1f);
        }
        firstSkil = false;

        // lastSelectButton is null only before the first tab change, so the previous overlay is
        // switched off only once one exists.
        if (lastSelectButton)
        {
            AllFrontTabs[lastTabIndex].enabled = false;
        }

        lastTabIndex = index;
        TopBanner.sprite = OnTopBannerColor[lastTabIndex];
        lastSelectButton = AllTabs[lastTabIndex];

        AllFrontTabs[lastTabIndex].enabled = true;

        // With no selection, FixedUpdate keeps the description panel hidden until a row of the new
        // tab is selected.
        CurrentSelectSkill = null;
        currentSelectIndex = 0;

        hightLightSelect.SetParent(hightLightContent);
        hightLightSelect.gameObject.SetActive(false);
        SkillDescriptionContainer.gameObject.SetActive(false);

        CurrentSkillButtonList = new List<UiSkillListInfo>();
        PreviewSkillList.Clear();

        // Every pooled row is hidden so that ShowUI and ShowLearnedSkill can reuse inactive rows.
        if (CurrentSkillList.Count > 0)
        {
            for (int i = 0; i < CurrentSkillList.Count; i++)
            {
                CurrentSkillList[i].gameObject.SetActive(false);
            }
        }
        // Tabs 0 to 3 map to inclination values 1 to 4, so tab 2 shows inclination 3; any higher
        // index shows the learned skills.
        if (index <= 3)
        {
            ShowUI((DraIkuseiEnums.SkillInclination)(index + 1));
        }
        else
        {
            ShowLearnedSkill();
        }

        foreach (var pre in PreviewLeranList)
        {
            Debug.Log(pre.m_skillName + " Lv:" + pre.m_Level);
        }

        UpdateFragmentUi();
        isNeedWaiting = false;
    }

    private void ShowUI(DraIkuseiEnums.SkillInclination skillInclination)
    {
        // data[i] is the list of level entries of the i-th skill of this inclination.
        var data = DataConvertBase<SkillDataManager>.Instance.GetSingleSkillPackByType(skillInclination, false);
        //進入左側按鈕顯示
        Dictionary<string, int> LearnedSkillWithLvList = new Dictionary<string, int>();

        // Maps each learned skill name to its level; if a name repeats, the first level found is
        // kept.
        foreach (var skill in MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills)
        {
            if (!LearnedSkillWithLvList.Keys.Contains(skill.m_skillName))
            {
                LearnedSkillWithLvList.Add(skill.m_skillName, skill.GetSkillLevel());
            }
        }
        for (int i = 0; i < data.Keys.Count; i++)
        {
            UiSkillListInfo tmp = null;
            // Rows past the pool size are created. Otherwise an inactive row is reused: all rows
            // were hidden in ChangeTab and only i have been shown, so Find always returns one
            // here.
            if (i >= CurrentSkillList.Count)
            {
                var obj = SkillPoolObject.Create();
                tmp = obj.GetComponent<UiSkillListInfo>();
                CurrentSkillList.Add(tmp);
            }
            else
            {
                tmp = CurrentSkillList.Find(item => item.gameObject.activeInHierarchy == false);
            }
            tmp.gameObject.SetActive(true);
            // A reused row still carries the listener added for its previous skill.
            tmp.self.onClick.RemoveAllListeners();

            // A copy of the first entry with level 0 is put in front, so the row's level list
            // starts with an unlearned state; the copy keeps the skill name and GroupId.
            CharacterSkillBase startSkillData = new CharacterSkillBase();
            startSkillData = data[i][0].Clone();
            startSkillData.m_Level = 0;
            data[i].Insert(0, startSkillData);

            // The row starts at the learned level for this skill's name, or at 0 when it has not
            // been learned.
            tmp.Init(this, data[i], LearnedSkillWithLvList.ContainsKey(data[i][0].m_skillName) ? LearnedSkillWithLvList[data[i][0].m_skillName] : 0);
            tmp.self.onClick.AddListener(() => { tmp.SetSelected(); });
            CurrentSkillButtonList.Add(tmp);
            // currentSelectIndex was reset to 0 in ChangeTab, so the first row becomes the
            // selection and the gamepad default.
            if (i == currentSelectIndex)
            {
                CurrentSelectSkill = tmp;
                SGPC.BindDefaultButtonAndAutoSelect(tmp.self, 0.65f);
            }
        }

        CheckLastPreview();
    }

    private void ShowLearnedSkill()
    {
        // One row per learned skill, in stored order.
        var skillPacks = MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills;

        for (int i = 0; i < skillPacks.Count; i++)
        {
            UiSkillListInfo tmp = null;
            if (i >= CurrentSkillList.Count)
            {
                var obj = SkillPoolObject.Create();
                tmp = obj.GetComponent<UiSkillListInfo>();
                CurrentSkillList.Add(tmp);
            }
            else
            {
                tmp = CurrentSkillList.Find(item => item.gameObject.activeInHierarchy == false);
            }
            tmp.gameObject.SetActive(true);
            tmp.self.onClick.RemoveAllListeners();
            // The stored skill is looked up by ID only to get its GroupId, and the row is then
            // built from that group's whole level list.
            var currentSkillID = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skillPacks[i].m_SkillID);
            var data = DataConvertBase<SkillDataManager>.Instance.GetSkillGroupByGroupId(currentSkillID.GroupId);

            CharacterSkillBase startSkillData = new CharacterSkillBase();
            startSkillData = data[0].Clone();
            startSkillData.m_Level = 0;
            data.Insert(0, startSkillData);

            tmp.Init(this, data, skillPacks[i].GetSkillLevel());
            tmp.self.onClick.AddListener(() => { tmp.SetSelected(); });
            CurrentSkillButtonList.Add(tmp);

            if (i == currentSelectIndex)
            {
                CurrentSelectSkill = tmp;
                ((Selectable)tmp.self).Select();
            }
        }

        CheckLastPreview();
    }

    public void CheckLastPreview()
    {
        // Groups previews by GroupId and gives each pooled row whose group has previews the
        // highest previewed level; previews of levels 2 and 3 in one group give that row a preview
        // level of 3. The loop also covers inactive rows.
        var skillGroupDic = new Dictionary<int, List<CharacterSkillBase>>();

        foreach (var preview in PreviewLeranList)
        {
            if (!skillGroupDic.ContainsKey(preview.GroupId))
            {
                skillGroupDic.Add(preview.GroupId, new List<CharacterSkillBase>() { preview });
            }
            else
            {
                skillGroupDic[preview.GroupId].Add(preview);
            }
        }

        for (int i = 0; i < CurrentSkillList.Count; i++)
        {
            var groupId = CurrentSkillList[i].AllLvData[0].GroupId;
            if (skillGroupDic.ContainsKey(groupId))
            {
                skillGroupDic[groupId].Sort((a, b) => -a.m_Level.CompareTo(b.m_Level));

                Debug.Log(skillGroupDic[groupId].First().m_Level);
                CurrentSkillList[i].SetPreviewLevel(skillGroupDic[groupId].First().m_Level);
            }
        }
        // Runs last, so a limit prompt can open right after a tab is built.
        CheckIsOnLearnLimit();
    }

    /// <summary>
    /// Checks without changing anything whether each balance covers its pending total plus this
    /// entry's cost; with 10 red held, RedCost 6 and an entry costing 5 red, 10 &lt; 11 gives
    /// false.
    /// </summary>
    public bool PreViewFragmentCost(CharacterSkillBase data)
    {
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) < RedCost + data.m_FragmentRed)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) < BlueCost + data.m_FragmentBlue)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) < GreenCost + data.m_FragmentGreen)
        {
            return false;
        }
        return true;
    }

    public void DoAddFragmentCost(CharacterSkillBase data)
    {
        RedCost += data.m_FragmentRed;
        BlueCost += data.m_FragmentBlue;
        GreenCost += data.m_FragmentGreen;
        UpdateFragmentUi();
    }

    /// <summary>
    /// Subtracts one entry's cost; the totals stay correct only if each removal matches an earlier
    /// DoAddFragmentCost of the same entry.
    /// </summary>
    public void DoRemoveFragmentCost(CharacterSkillBase data)
    {
        RedCost -= data.m_FragmentRed;
        BlueCost -= data.m_FragmentBlue;
        GreenCost -= data.m_FragmentGreen;
        UpdateFragmentUi();
    }

    /// <summary>
    /// With 10 red held and RedCost 4 the text shows X6; any positive pending cost turns that
    /// colour's text OnCostTextColor.
    /// </summary>
    public void UpdateFragmentUi()
    {
        RedFragmentText.text = "X" + (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) - RedCost).ToString();
        BlueFragmentText.text = "X" + (DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) - BlueCost).ToString();
        GreenFragmentText.text = "X" + (DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) - GreenCost).ToString();

        checkCostTextColor(RedFragmentText, RedCost);
        checkCostTextColor(BlueFragmentText, BlueCost);
        checkCostTextColor(GreenFragmentText, GreenCost);
    }

    void checkCostTextColor(TextMeshProUGUI text, int value)
    {
        if (value > 0)
        {
            text.color = OnCostTextColor;
            return;
        }
        text.color = DefaultTextColor;
    }

    /// <summary>
    /// If distinct groups exceed maxLimit, opens the prompt and returns true at once, with the
    /// outcome settled later in the callbacks; otherwise returns false.
    /// </summary>
    public bool CheckIsOnLearnLimit()
    {

        var checkList = CheckIsOverLearn();
        if (checkList.Keys.Count() > maxLimit)
        {
            var op = new YesNoDialogueOption();
            op.UesSizeMockup = YesNoSzieType.X1200_Y500;
            op.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "already_slot_max");

            // Input stays locked while the dialogs are open; each branch unlocks it in its
            // callback.
            SGPC.LockGamePadInput();
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = op }).Then(res =>
            {
                if (res)
                {
                    // The replace modal gets the name packs of every counted group; the code
                    // treats a non-negative result as the GroupId to drop and a negative one as no
                    // replacement.
                    var modal = Browser.ShowModal<int>("ReplaceSkillModal", new ModalOption() { Param = checkList.Values.ToList() });
                    modal.Then(replaceSkillGroupId =>
                    {
                        if (replaceSkillGroupId >= 0)
                        {
                            // The chosen group is dropped from the learned skills and the
                            // previews, its preview costs are refunded, and rows of groups still
                            // counted get their base colour back.
                            checkList.Remove(replaceSkillGroupId);
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.RemoveSkillByGroupId(replaceSkillGroupId);
                            removeOverSkillByGroupId(checkList.Keys.ToList(), replaceSkillGroupId);
                            // Refunds run before RemoveAll, while the group's previews are still
                            // in the list.
                            foreach (var removeData in PreviewLeranList)
                            {
                                if (removeData.GroupId == replaceSkillGroupId)
                                {
                                    DoRemoveFragmentCost(removeData);
                                }
                            }
                            PreviewLeranList.RemoveAll(item => item.GroupId == replaceSkillGroupId);
                            // 都更新過了，重新更新
                            UpdateFragmentUi();
                            OverLearned = false;
                            CurrentSelectSkill = null;
                        }
                        else
                        {
                            OverLearned = true;
                        }
                        SGPC.UnlockGamePadInput();
                    });
                }
                else
                {
                    // Declining calls DoRemove on the selected row and recounts; OverLearned
                    // clears only if the count is back within the limit.
                    OverLearned = true;
                    if (CurrentSelectSkill != null)
                    {
                        CurrentSelectSkill.DoRemove();
                        if (CheckIsOverLearn().Count <= maxLimit)
                        {
                            OverLearned = false;
                        }
                    }
                    SGPC.UnlockGamePadInput();
                }
                isNeedWaiting = false;
            });
            return true;
        }
        return false;
    }

    /// <summary>
    /// Maps GroupId to name pack for every distinct group in the previews, then in the learned
    /// skills; a group present in both keeps the preview's pack, since previews are added first.
    /// </summary>
    public Dictionary<int, SkillNamePack> CheckIsOverLearn()
    {
        var checkList = new Dictionary<int, SkillNamePack>();
        foreach (var data in PreviewLeranList)
        {
            if (!checkList.ContainsKey(data.GroupId))
            {
                checkList.Add(data.GroupId, data.GetNamePack());
            }
        }
        foreach (var data in MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills)
        {
            if (!checkList.ContainsKey(data.GroupId))
            {
                checkList.Add(data.GroupId, data);
            }
        }
        return checkList;
    }

    /// <summary>
    /// Every pooled row, active or not, whose group is not in the kept list is removed, set to
    /// level 0 and marked as limited.
    /// </summary>
    void removeOverSkillByGroupId(List<int> previewLearnSkillIds, int id)
    {
        for (int i = 0; i < CurrentSkillList.Count; i++)
        {
            if (previewLearnSkillIds.Contains(CurrentSkillList[i].AllLvData[0].GroupId))
            {
                CurrentSkillList[i].ResetBaseColor();
            }
            else
            {
                CurrentSkillList[i].DoRemove();
                CurrentSkillList[i].SetStartLv(0);
                CurrentSkillList[i].SetBaseOnLimited();
            }
        }
    }

    /// <summary>
    /// True when every balance is at least its pending total; an equal amount passes.
    /// </summary>
    public bool CheckIsCanLearnSkill()
    {
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) < RedCost)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) < BlueCost)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) < GreenCost)
        {
            return false;
        }
        return true;
    }

    public void LearnSkill()
    {
        // Busy is set first, since the limit prompt's callback is what clears it on that path.
        isNeedWaiting = true;
        // When the limit prompt opens, learning stops here and needs another press once it is
        // resolved.
        if (CheckIsOnLearnLimit())
        {
            return;
        }


        if (CheckIsCanLearnSkill() || FreeToLearn)
        {
            if (PreviewLeranList.Count == 0)
            {
                isNeedWaiting = false;
                return;
            }

            // Only the highest previewed level per group is saved: previews at levels 2 and 3 of
            // one group save level 3.
            var skillGroupDic = new Dictionary<int, List<CharacterSkillBase>>();
            foreach (var preview in PreviewLeranList)
            {
                if (!skillGroupDic.ContainsKey(preview.GroupId))
                {
                    skillGroupDic.Add(preview.GroupId, new List<CharacterSkillBase>() { preview });
                }
                else
                {
                    skillGroupDic[preview.GroupId].Add(preview);
                }
                Debug.Log(preview.m_skillName);
            }
            var tmpDataList = new List<CharacterSkillBase>();
            foreach (var key in skillGroupDic.Keys)
            {
                skillGroupDic[key].Sort((a, b) => -a.m_Level.CompareTo(b.m_Level));
                tmpDataList.Add(skillGroupDic[key].First());
            }

            List<SkillNamePack> tmpNamePackList = tmpDataList.Select(item => item.GetNamePack()).ToList();
            var param = new YesNoDialogueOption();
            param.OnlyYes = false;
            // Five names use the tallest dialog, three, four or more than five the medium one, and
            // one or two the smallest.
            if (tmpNamePackList.Count == 5)
            {
                param.UesSizeMockup = YesNoSzieType.X800_Y800;
            }
            else if (tmpNamePackList.Count >= 3)
            {
                param.UesSizeMockup = YesNoSzieType.X800_Y500;
            }
            else
            {
                param.UesSizeMockup = YesNoSzieType.X800_Y360;
            }
            // The message lists each localized skill name on its own line, followed by the
            // level-up text.
            string learnedSkillNames = "";
            foreach (var item in tmpNamePackList)
            {
                learnedSkillNames = learnedSkillNames + $"{DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, $"{item.GetSkillName()}")}\n";
            }
            param.Message = learnedSkillNames + DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "level_up");

            SGPC.LockGamePadInput();
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = param }).Then(res =>
            {
                if (res)
                {
                    learnedSkillNames = "";
                    foreach (var item in tmpNamePackList)
                    {
                        var skillName = $"{DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, $"{item.GetSkillName()}")}";
                        // A level of exactly 10 uses the lv_max_msg text and any other level the
                        // lv_up_msg text; both replace ${skill} with the localized name.
                        if (item.GetSkillLevel() == 10)
                        {
                            learnedSkillNames = learnedSkillNames + DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "lv_max_msg").Replace("${skill}", skillName) + "\n";
                        }
                        else
                        {
                            learnedSkillNames = learnedSkillNames + DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "lv_up_msg").Replace("${skill}", skillName) + "\n";
                        }
                    }
                    // The same option object is reused for the OK-only result dialog.
                    param.OnlyYes = true;
                    param.Message = learnedSkillNames.TrimEnd(new char[] { '\n' });
                    // The coroutine waits until the confirm dialog has left the page before
                    // opening the result dialog.
                    StartCoroutine(doSaveSkill(param, tmpNamePackList));

                }
                else
                {
                    // Declining keeps the previews and their costs.
                    isNeedWaiting = false;
                    SGPC.UnlockGamePadInput();
                }
            });
            return;
        }
        // Reached when a balance is short and learning is not free.
        isNeedWaiting = false;
        ShowNotenoughFragment();
    }

    private IEnumerator doSaveSkill(YesNoDialogueOption param, List<SkillNamePack> tmpNamePackList)
    {
        // Polls until no child of the page top has a name containing YesNoDialogueModal.
        yield return new WaitUntil(() => Util.EachChildren(MonoSingleton<Browser>.Instance.PageTop).Where(item => item.gameObject.name.Contains("YesNoDialogueModal")).Count() == 0);
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = param }).Then((result) =>
        {
            // Previews and costs are cleared before ChangeTab, so the rebuilt tab shows no
            // previews and the counts show the new balances.
            if (result)
            {
                PreviewLeranList.Clear();

                DRACoinManager.Instance.AddDataByEnum(FragmentType.Red, -RedCost);
                DRACoinManager.Instance.AddDataByEnum(FragmentType.Blue, -BlueCost);
                DRACoinManager.Instance.AddDataByEnum(FragmentType.Green, -GreenCost);

                RedCost = BlueCost = GreenCost = 0;
                UpdateFragmentUi();

                MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.SetNewLeranedSkills(tmpNamePackList);
                AudioSystem.PlaySe("V3_SE_164");
                ChangeTab(lastTabIndex);
            }
            isNeedWaiting = false;
            SGPC.UnlockGamePadInput();
        });
    }

    /// <summary>
    /// Shows an OK-only dialog, with input locked until it is answered.
    /// </summary>
    public void ShowNotenoughFragment()
    {
        SGPC.LockGamePadInput();
        var op = new YesNoDialogueOption();
        op.OnlyYes = true;
        op.UesSizeMockup = YesNoSzieType.X800_Y360;
        op.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "below_kakera");

        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = op }).Then(res =>
        {
            SGPC.UnlockGamePadInput();
        });
        AudioSystem.PlaySe("V3_SE_000");
    }

    public void DoBack()
    {
        if (isNeedWaiting)
        {
            return;
        }

        // Pending previews with enough fragments, or free learning, trigger a confirmation before
        // closing; when fragments are short it closes without asking.
        if (CheckIsCanLearnSkill() || FreeToLearn)
        {
            if (PreviewLeranList.Count > 0)
            {
                var op = new YesNoDialogueOption();
                op.UesSizeMockup = YesNoSzieType.X800_Y360;
                op.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "level_up_error");
                SGPC.LockGamePadInput();
                Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = op }).Then(res =>
                {
                    if (res)
                    {
                        PlayClose();
                    }
                    else
                    {
                        SGPC.UnlockGamePadInput();
                    }
                });
                return;
            }
        }
        PlayClose();
    }

    /// <summary>
    /// Plays the close animation and stays busy so that later input is ignored; Close itself is in
    /// DoClose.
    /// </summary>
    public void PlayClose()
    {
        if (isNeedWaiting)
        {
            return;
        }
        SGPC.LockGamePadInputAndClearSelect();
        isNeedWaiting = true;
        SAplayer.PlayRandomAnimOnEnd();

    }

    public void DoClose()
    {
        Close();
    }

    /// <summary>
    /// Each physics step puts the description panel at the selected row's height. Above TopLine it
    /// hangs downward, with the base mirrored vertically and pivoted at its top; below BottomLine
    /// it stands upward; between the lines it keeps its last orientation. It hides once it passes
    /// TopEndLine or BottomEndLine.
    /// </summary>
    public void FixedUpdate()
    {
        if (CurrentSelectSkill != null)
        {
            SkillDescriptionContainer.position = new Vector2(0, CurrentSelectSkill.transform.position.y);

            if (SkillDescriptionContainer.position.y > TopLine.anchoredPosition.y)
            {
                SkillDescriptionContainer.pivot = new Vector2(0.5f, 0.6f);
                SkillDescriptionBase.localScale = new Vector3(1f, -1f, 1f);
                SkillDescriptionBase.pivot = new Vector2(0.5f, 1f);
                SkillDescriptionBase.anchoredPosition = Vector2.zero;
            }
            if (SkillDescriptionContainer.position.y < BottomLine.anchoredPosition.y)
            {
                SkillDescriptionContainer.pivot = new Vector2(0.5f, 0f);
                SkillDescriptionBase.localScale = new Vector3(1f, 1f, 1f);
                SkillDescriptionBase.pivot = new Vector2(0.5f, 0f);
                SkillDescriptionBase.anchoredPosition = Vector2.zero;
            }

            // Moves the panel down by height times pivot y: a height of 200 with pivot 0.6 moves
            // it 120 units lower.
            SkillDescriptionContainer.localPosition = new Vector2(0, SkillDescriptionContainer.localPosition.y - SkillDescriptionContainer.sizeDelta.y * SkillDescriptionContainer.pivot.y);

            SkillDescription.localScale = SkillDescriptionBase.localScale;

            if (SkillDescriptionContainer.anchoredPosition.y > TopEndLine.anchoredPosition.y || SkillDescriptionContainer.position.y < BottomEndLine.anchoredPosition.y)
            {
                SkillDescriptionContainer.gameObject.SetActive(false);
            }
            else
            {
                SkillDescriptionContainer.gameObject.SetActive(true);
            }
        }
        else
        {
            if (SkillDescriptionContainer.gameObject.activeInHierarchy)
            {
                SkillDescriptionContainer.gameObject.SetActive(false);
            }
        }
    }
}
