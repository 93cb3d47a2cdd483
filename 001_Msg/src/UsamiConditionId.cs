/// <summary>
/// Usami flower groups (flower id / 1000) that a training run records. Progress groups count,
/// state groups are cleared when the thing happens, item groups collect ids.
/// </summary>
public enum UsamiConditionId
{
    // Item groups.
    UsamiCondition_Inject = 8,
    UsamiCondition_SubjectTestDogCommleted = 9,
    UsamiCondition_ClearTrial = 10,
    UsamiCondition_GetNewSystem = 16,

    // State groups.
    UsamiCondition_ChangedSkillCardWithStart = 11,
    UsamiCondition_UnlockedProceedingsOpenWheel = 12,
    UsamiCondition_EnablePastStoryPlayback = 13,
    UsamiCondition_ReadSkillNovel = 14,

    // Progress groups.
    UsamiCondition_DEADforCheckMoney = 19,
    UsamiCondition_ShootSutobakuBeforeEpisodeBegan = 20,
    UsamiCondition_EscapeWithGetItem = 21,
    UsamiCondition_ClearEntrance = 22,
    UsamiCondition_GetMOKUZOUNendCoin = 23,
    UsamiCondition_ClearBadEnd = 25,
    UsamiCondition_CompletedEpisode = 26,
}
