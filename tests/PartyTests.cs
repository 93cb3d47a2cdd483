/*
 * End-to-end tests that boot the whole program against the data file server, reach DraBattleMenu
 * and build a team by calling the page and modal handlers directly. Start can be called more than
 * once in a test. It reboots on the same save folder, which is how the tests check that party,
 * equipment and crafting results are saved. The helpers Page, Modal, GoTo and Row find the objects
 * the browser is showing at that moment. Dispose stops the server and resets the engine after each
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>
/// Team building from the battle menu: party page, member select, equipment and crafting.
/// </summary>
public class PartyTests : IDisposable
{
    /// <summary>
    /// Serves the data folder for every Start in this test and is stopped in Dispose.
    /// </summary>
    readonly FileServer server_;


    public PartyTests()
    {
        // xUnit makes a new instance for each test, so each test starts with an empty save folder
        // that lasts across its own restarts.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "partytests_" + Guid.NewGuid().ToString("N"));
        server_ = TestBoot.ServeData();
    }

    public void Dispose()
    {
        server_.Stop();
        EngineLoop.Reset();
    }

    /// <summary>
    /// Gives null while no page is shown, or when the current page lacks T, so it can be polled in
    /// RunUntil.
    /// </summary>
    static T Page<T>() where T : Component => Browser.Instance.CurrentPage?.GetComponent<T>();
    static T Modal<T>() where T : Component => Browser.Instance.PageTop.GetComponentInChildren<T>();
    static DRAUserData.CharacterBattleData Battle => DRAUserData.Instance.BattleData;

    /// <summary>
    /// Starts the program (as after a restart, on the same save folder) and goes to the battle menu.
    /// </summary>
    static DraBattleMenu Start()
    {
        EngineLoop.Reset();
        // These download queues are static and would still hold the last boot's entries, so they
        // are cleared before the boot fills them again.
        DataDownloader.InitializeDownloadQueueName.Clear();
        DataDownloader.InitializeDownloadQueue.Clear();
        // Makes the boot go straight to the battle menu once Start is pressed.
        InitializeScene.StartUrl = "DraBattleMenu";
        var scene = BootScene.Build();
        EngineLoop.Step();
        scene.TitleSelector.transform.Find("StartButton").GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);
        // The boot downloads every sheet from the server, so it gets up to 3000 frames. The 30
        // frames after that let the page settle.
        Assert.True(EngineLoop.RunUntil(() => Page<DraBattleMenu>() != null, 3000));
        EngineLoop.Run(30);
        return Page<DraBattleMenu>();
    }

    static T GoTo<T>(Action click) where T : Component
    {
        click();
        // Fails the test if the new page is not shown within 300 frames.
        Assert.True(EngineLoop.RunUntil(() => Page<T>() != null, 300));
        EngineLoop.Run(30);
        return Page<T>();
    }

    /// <summary>
    /// A character that finished a training run at rarity N, archived as DRAUserData does.
    /// </summary>
    static void Finished(int id)
    {
        var c = new DRAUserData.CharacterIkuseiData();
        c.SetIkuseiCharacter(id);
        // Saving here is what lets the member select list offer this character.
        c.DoSave(false);
    }

    /// <summary>
    /// Takes the number after the full-width colon '：', so a label followed by "：1234" gives 1234.
    /// </summary>
    static int BattleValue(DraBattleMenu menu) => int.Parse(menu.BattleValue.text.Split('：')[1]);

    static DraBattlePartyMemberSelectInfo Row(DraBattlePartyMemberSelectModal m, int id) =>
        m.AllCharacterButtons.First(r => r.gameObject.activeSelf && r.Data.m_ID == id);

    [Fact]
    public void MembersPutIntoAPartyAndReorderedStayAfterARestart()
    {
        Start();
        Finished(2);
        Finished(12);
        var page = GoTo<DraBattlePartyPage>(() => Page<DraBattleMenu>().OnClickGroupUpTeam());

        // Opens the member select modal for the slot now in focus, which is the first slot here.
        page.OnChangeMemberBtnClick();
        var select = Modal<DraBattlePartyMemberSelectModal>();
        // Rin (12) finished at N: that does not unlock Akira (1) at N.
        Assert.False(Row(select, 1).characterPack[0].button.interactable);
        Row(select, 2).characterPack[0].button.OnPointerClick(null);
        EngineLoop.Run(2);

        page.TeamMember[1].OnMemberClick();
        page.OnChangeMemberBtnClick();
        select = Modal<DraBattlePartyMemberSelectModal>();
        // Tab buttons are indexed by ProductTag minus 1, so the enum's values start at 1.
        select.TabButtons[(int)DraIkuseiEnums.ProductTag.ZZS - 1].OnPointerClick(null);
        Row(select, 12).characterPack[0].button.OnPointerClick(null);
        EngineLoop.Run(2);
        // Moves the focused member, Rin, one place earlier, so the party order becomes 12 then 2.
        page.OnChangeMemberSortClick(-1);
        Assert.Equal("Rin", page.characterInfo.Name.text);
        GoTo<DraBattleMenu>(page.GoToDraBattleMenu);

        // Boots again on the same save folder. The order checked next must come from what was
        // saved.
        Start();
        Assert.Equal(new[] { 12, 2 }, Battle.PartyCharacterBattleDataDictionary[DraIkuseiEnums.PartyIndex.PARTY_01].Select(c => c.CharacterInfo.m_ID));
        page = GoTo<DraBattlePartyPage>(() => Page<DraBattleMenu>().OnClickGroupUpTeam());
        Assert.Equal("Rin", page.characterInfo.Name.text);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AWeaponRaisesTheBattleValueByItsRatesUntilAllIsUnequipped()
    {
        var menu = Start();
        var member = new DRAUserData.CharacterIkuseiData();
        member.SetIkuseiCharacter(1);
        Battle.ChangeMemberToParty(DraIkuseiEnums.PartyIndex.PARTY_01, member, 0);
        var blade = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentByName("Silver Blade");
        Battle.AddEquipment(blade.GetSimpleEquipment());
        var page = GoTo<DraBattlePartyPage>(menu.OnClickGroupUpTeam);
        // The fourth parameter text is read as the strength figure before any gear is put on.
        var baseStr = int.Parse(page.characterInfo.parameter[3].text);

        page.OnEquipmentClick((int)DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON);
        var modal = Modal<DraBattleEquipmentModal>();
        modal.GetComponentsInChildren<DraBattleEquipmentInfo>().Single().OnClick();
        modal.OnEquipmentItemBtnClick();
        // The weapon adds a share of base strength, cut toward zero by the cast. For example, a
        // base of 80 at a rate of 0.25 adds 20.
        var addedStr = (int)(baseStr * blade.property.m_str);
        Assert.Equal(baseStr + addedStr, int.Parse(page.characterInfo.parameter[3].text));
        modal.CloseModal();
        var equipped = BattleValue(GoTo<DraBattleMenu>(page.GoToDraBattleMenu));

        page = GoTo<DraBattlePartyPage>(Page<DraBattleMenu>().OnClickGroupUpTeam);
        Assert.Equal("Silver Blade", page.characterInfo.Equipment[0].text);
        page.OnReleaseAllEquipmentBtnClick();
        Assert.Equal(baseStr, int.Parse(page.characterInfo.parameter[3].text));
        // Taking off all gear lowers the menu's battle value by the same strength bonus that
        // equipping added.
        Assert.Equal(addedStr, equipped - BattleValue(GoTo<DraBattleMenu>(page.GoToDraBattleMenu)));
        // The unequipped blade goes back to the bag as its only item.
        Assert.Equal(new[] { blade.m_ID }, Battle.EquipmentBag.Select(e => e.m_ID));

        // An empty slot in focus: its skill buttons are off and the equipment buttons do nothing.
        page = GoTo<DraBattlePartyPage>(Page<DraBattleMenu>().OnClickGroupUpTeam);
        // The second slot is empty, so the calls that follow must have no effect and open no
        // equipment modal.
        page.TeamMember[1].OnMemberClick();
        Assert.All(page.skillButtons, b => Assert.False(b.interactable));
        page.OnBestEquipmentBtnClick();
        page.OnReleaseAllEquipmentBtnClick();
        page.OnEquipmentClick((int)DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON);
        Assert.Null(Modal<DraBattleEquipmentModal>());

        // The item list shows its chosen tab.
        page.OnHavingItemBtnClick();
        Assert.True(Modal<DraBattleItemModal>().Tabs[0].gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void CraftingSpendsElementsAndNeedsEnoughOfThem()
    {
        var menu = Start();
        // Gives the player two of element 1 and one of element 6 before the craft page opens.
        Battle.AddElement(1, 2);
        Battle.AddElement(6, 1);
        var page = GoTo<DraBattleCreatePage>(menu.OnClickCreate);
        page.GetComponentsInChildren<DraBattleCreateEquipmentInfo>().First(e => e.thisEquipment.m_EquipmentName == "Bronze Blade").OnClick();

        // The asserts show that these two presses make one Bronze Blade and spend every element.
        page.SGPC.Y_ButtonDownAction();
        page.SGPC.Y_ButtonDownAction();
        // Reloads the battle data from the save, so the asserts check what was stored.
        Battle.LoadAllData();
        Assert.Empty(Battle.ElementBag);
        Assert.Equal(new[] { "Bronze Blade" }, Battle.EquipmentBag.Select(e => e.m_EquipmentName));
        // With no elements left, the create button can no longer be pressed.
        Assert.False(page.CreateBtn.interactable);
        Assert.Empty(EngineLoop.Errors);
    }
}
