/*
 * One skill row in a skill-learning modal, holding the data for every level in AllLvData.
 * CurrentLevel is the learned level, and PreviwLevelCount is the number of extra levels being
 * previewed. Process holds one pooled image per level pip shown. AddLevel and DownLevel move the
 * preview up and down, updating the manager's PreviewLeranList and PreviewSkillList and its
 * fragment cost. DoRemove drops the whole preview. Init must come first, since most methods use
 * skillUiManager and AllLvData.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UiSkillListInfo : MonoBehaviour
{
    public Button self;
    public TextMeshProUGUI SkillName;
    public Color OnLimitColor;
    public Color LearnedColor;
    public Color PreViewColor;
    public int PreviwLevelCount;
    public TextMeshProUGUI MpCost;
    public TextMeshProUGUI FragmentRedCost;
    public TextMeshProUGUI FragmentBlueCost;
    public TextMeshProUGUI FragmentGreenCost;


    public PoolBehaviour SkillLvPoolObject;
    public GameObject LvProgressContenter;
    public RectTransform SelectContener;
    public List<Image> Process = new List<Image>();
    DraCharacterSkill.CharacterSkillBase currentData;
    CharacterSkillModal skillUiManager;

    /// <summary>
    /// Stays -1 until Init or SetStartLv sets a real level.
    /// </summary>
    public int CurrentLevel = -1;
    public List<DraCharacterSkill.CharacterSkillBase> AllLvData = new List<DraCharacterSkill.CharacterSkillBase>();


    public void Init(CharacterSkillModal manager, List<DraCharacterSkill.CharacterSkillBase> AllLevelData, int startLv = 0)
    {
        // Pips from earlier use are destroyed, so the row shows only this skill's levels.
        foreach (var item in Process)
        {
            Destroy(item.gameObject);
        }
        Process.Clear();

        ResetBaseColor();
        PreviwLevelCount = 0;
        skillUiManager = manager;
        AllLvData = AllLevelData;
        CurrentLevel = startLv;
        // startLv indexes AllLvData directly, so it must be below the list's count.
        SetBaseInfo(AllLvData[startLv]);
        UpdateLv();
    }

    public void SetStartLv(int startLv)
    {
        CurrentLevel = startLv;
        SetBaseInfo(AllLvData[startLv]);
        UpdateLv();
    }

    public void SetPreviewLevel(int level)
    {
        // Adds one preview step per level above CurrentLevel. For example, CurrentLevel 2 and
        // level 5 give three AddLevel(true) calls. A level at or below CurrentLevel adds nothing,
        // and passing true skips the fragment-cost check.
        Debug.Log($"{currentData.m_skillName} New Level = {level}");
        var workLv = level - CurrentLevel;
        for (int i = 0; i < workLv; i++)
        {
            AddLevel(true);
        }
    }
    void SetBaseInfo(DraCharacterSkill.CharacterSkillBase data)
    {
        currentData = data;
        SkillName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, data.m_skillName);
        // A zero MP cost shows "-". A zero fragment cost shows empty text.
        MpCost.text = data.m_MpCost == 0 ? "-" : data.m_MpCost.ToString();
        FragmentRedCost.text = (data.m_FragmentRed > 0 ? data.m_FragmentRed.ToString() : "");
        FragmentBlueCost.text = (data.m_FragmentBlue > 0 ? data.m_FragmentBlue.ToString() : "");
        FragmentGreenCost.text = (data.m_FragmentGreen > 0 ? data.m_FragmentGreen.ToString() : "");
        skillUiManager.SkillDescriptionText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillInfo, currentData.m_skillDescription);
    }

    void SetBaseInfoByLv(int targetLv, bool skipSameRemove = false)
    {
        // Levels are clamped to 0 through 10, so AllLvData needs an entry at every index reached,
        // up to 10.
        targetLv = Mathf.Clamp(targetLv, 0, 10);
        Debug.Log(targetLv);
        // Level 0 is never charged, and a level already in the list is not charged twice.
        if (!skillUiManager.PreviewLeranList.Contains(AllLvData[targetLv]) && targetLv > 0)
        {
            skillUiManager.DoAddFragmentCost(AllLvData[targetLv]);
            skillUiManager.PreviewLeranList.Add(AllLvData[targetLv]);
        }

        skillUiManager.CheckIsOnLearnLimit();
        SetBaseInfo(AllLvData[targetLv]);
    }

    public void AddLevel() {
        // Makes this row the manager's current selection, then previews one more level with the
        // fragment check on.
        skillUiManager.CurrentSelectSkill = this;
        AddLevel(false);
    }

    public void AddLevel(bool skilSelect = false)
    {
        // Counts open yes/no dialogs under the browser's top page. While one is open, or while the
        // manager reports OverLearned, no level is added.
        var openPageCount = Util.EachChildren(MonoSingleton<Browser>.Instance.PageTop).Where(item => item.gameObject.name.Contains("YesNoDialogueModal")).Count();
        if ((openPageCount > 0) || (skillUiManager.OverLearned))
        {
            // With no dialog open, this is the OverLearned case, and only the learn-limit check
            // runs again.
            if (openPageCount == 0)
            {
                skillUiManager.CheckIsOnLearnLimit();
            }
            return;
        }
        //Already Over Max
        if (CurrentLevel + PreviwLevelCount > 9)
        {

            // Learned plus previewed levels above 9 would push the next step past 10, so a
            // yes-only notice is shown instead. For example, 7 learned plus 3 previewed triggers
            // it.
            var yweOption = new YesNoDialogueOption();
            yweOption.UesSizeMockup = YesNoSzieType.X800_Y360;
            yweOption.OnlyYes = true;
            yweOption.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "already_lv_max");
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = yweOption });
            return;
        }
        else
        {
            if (!skilSelect)
            {
                // The next level is priced before anything changes. For example, CurrentLevel 2
                // with one previewed level checks AllLvData[4].
                var workLevel = Mathf.Clamp(CurrentLevel + PreviwLevelCount + 1, 0, 10);
                if (!skillUiManager.PreViewFragmentCost(AllLvData[workLevel]))
                {
                    skillUiManager.ShowNotenoughFragment();
                    return;
                }
            }
            
            // This must go up before SetBaseInfoByLv below, which reads the new total level.
            PreviwLevelCount++;
            if (!skillUiManager.PreviewSkillList.Contains(this))
            {
                skillUiManager.PreviewSkillList.Add(this);
            }

            // Each preview step adds one pip in PreViewColor, after the learned-level pips made by
            // UpdateLv.
            var newResult = SkillLvPoolObject.Create(LvProgressContenter);
            newResult.SetActive(true);
            Process.Add(newResult.GetComponent<Image>());
            Process.Last().color = PreViewColor;
            SetBaseInfoByLv(CurrentLevel + PreviwLevelCount, skilSelect);
        }
    }

    /// <summary>
    /// Rebuilds pips for learned levels only. Preview pips are dropped, but PreviwLevelCount is
    /// left unchanged.
    /// </summary>
    public void UpdateLv()
    {
        foreach (var item in Process)
        {
            Destroy(item.gameObject);
        }
        Process.Clear();
        for (int i = 0; i < CurrentLevel; i++)
        {
            var newResult = SkillLvPoolObject.Create(LvProgressContenter);
            newResult.SetActive(true);
            Process.Add(newResult.GetComponent<Image>());
        }
    }

    public void DoRemove() {
        // Goes back to level 0 for display, then refunds every previewed level in the manager's
        // list that has this skill's GroupId.
        PreviwLevelCount = 0;
        SetStartLv(0);
        if (skillUiManager.PreviewSkillList.Contains(this))
        {
            skillUiManager.PreviewSkillList.Remove(this);
        }
        // FindAll copies the matches first, so each is refunded before RemoveAll takes them out of
        // the list.
        foreach (var item in skillUiManager.PreviewLeranList.FindAll(item => item.GroupId == currentData.GroupId))
        {
            skillUiManager.DoRemoveFragmentCost(item);
        }
        skillUiManager.PreviewLeranList.RemoveAll(item => item.GroupId == currentData.GroupId);
        foreach (var item in Process)
        {
            Destroy(item.gameObject);
        }
        Process.Clear();
    }
    public void DownLevel()
    {
        // There is no preview step to undo.
        if (PreviwLevelCount - 1 < 0)
        {
            return;
        }
        skillUiManager.CurrentSelectSkill = this;
        // Refunds and removes the top previewed level. For example, CurrentLevel 2 with two
        // previewed levels removes AllLvData[4].
        skillUiManager.DoRemoveFragmentCost(AllLvData[CurrentLevel + PreviwLevelCount]);
        skillUiManager.PreviewLeranList.Remove(AllLvData[CurrentLevel + PreviwLevelCount]);
        PreviwLevelCount--;
        // Dropping the last preview step unregisters the row. OverLearned is cleared once the
        // manager's over-learn count is back within MaxLimit.
        if ((PreviwLevelCount == 0) && skillUiManager.PreviewSkillList.Contains(this))
        {
            skillUiManager.CurrentSelectSkill = null;
            skillUiManager.PreviewSkillList.Remove(this);
            if (skillUiManager.CheckIsOverLearn().Count <= skillUiManager.MaxLimit)
            {
                skillUiManager.OverLearned = false;
            }
        }

        if (Process.Count > 0)
        {
            var removeResult = Process.Last();
            Process.Remove(removeResult);
            Destroy(removeResult.gameObject);
        }
        // While steps remain, the info shows the new top preview level. Otherwise it shows the
        // learned level's data.
        if (PreviwLevelCount > 0)
        {
            SetBaseInfoByLv(CurrentLevel + PreviwLevelCount);
        }
        else
        {
            skillUiManager.CheckIsOnLearnLimit();
            SetBaseInfo(AllLvData[CurrentLevel]);
        }
    }

    public void SetSelected() {
        skillUiManager.CurrentSelectSkill = this;
        // Moves the manager's shared highlight under SelectContener and zeroes its size delta and
        // anchored position relative to it.
        skillUiManager.hightLightSelect.SetParent(SelectContener);
        skillUiManager.hightLightSelect.sizeDelta = Vector2.zero;
        skillUiManager.hightLightSelect.anchoredPosition = Vector2.zero;
        if (!skillUiManager.hightLightSelect.gameObject.activeInHierarchy)
        {
            skillUiManager.hightLightSelect.gameObject.SetActive(true);
        }
        skillUiManager.SkillDescriptionText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillInfo, currentData.m_skillDescription);
    }

    public void SetBaseOnLimited() {
    }

    public void ResetBaseColor() {
    }
}
