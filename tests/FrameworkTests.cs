/*
 * Tests that drive the scene from BootScene.Build one frame at a time through EngineLoop, then
 * check page navigation, modal dialogs, gacha state callbacks and config file parsing. Boot gives
 * each test a fresh engine and save folder and hands back the Browser singleton.
 * DRACoinManager.Instance and GachaSystem.Instance are singletons from that same boot, so each
 * test must call Boot before touching them. ConfigFileSetsGameSettings needs no boot, but it
 * changes static settings and puts them back itself.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit does not run tests in the same collection in parallel, so tests that share EngineLoop and
/// the singletons cannot run over each other.
/// </summary>
[Collection("Engine")]
public class FrameworkTests
{
    // The boot scene as the start builds it (Browser, ResourceCache, DRACoinManager, GachaSystem, ...),
    // left waiting at its title selector.
    static Browser Boot()
    {
        // Clears what the last test left in the engine, including the error list that tests later
        // assert is empty.
        EngineLoop.Reset();
        EngineLoop.ViewsDir = Path.Combine(TestBoot.RepoRoot(), "views");
        // A new folder for each call, so no saved data from an earlier test is read back.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "fwtests_" + System.Guid.NewGuid().ToString("N"));
        BootScene.Build();
        // One frame is enough for the scene to build its objects and show the title selector.
        EngineLoop.Step();
        return Browser.Instance;
    }

    [Fact]
    public void GoToShowsDraMenuWithCoinsAndBackReturns()
    {
        var browser = Boot();
        var coins = DRACoinManager.Instance;
        coins.SetDataByEnum(CoinType.Monokuma, 12);
        coins.SetDataByEnum(CoinType.GoldMonokuma, 3);
        coins.SetDataByEnum(CoinType.Monomi, 7);

        // EmptyPage is opened first so that DraMenu has a page to go back to, which is why the
        // history count is 2.
        Browser.GoTo("EmptyPage", new PageOption());
        Browser.GoTo("DraMenu?from=test", new PageOption { Fade = true });
        // RunUntil gives false if the condition is not met within 120 frames. With Fade set,
        // DraMenu counts as shown only once the curtain's alpha is back to 0.
        Assert.True(EngineLoop.RunUntil(() => browser.CurrentPage.name == "DraMenu" && browser.Curtain.alpha == 0f, 120));

        var menu = browser.CurrentPage.GetComponent<DraMenu>();
        Assert.Equal(new[] { "12", "3", "7" }, new[] { menu.MonokumaShirubaCoin.text, menu.MonokumaKiniroCoin.text, menu.MonomiCoin.text });
        Assert.Equal(2, browser.GetHistory().Count);

        Browser.Back();
        Assert.True(EngineLoop.RunUntil(() => browser.CurrentPage.name == "EmptyPage", 60));
        // One more frame passes after the page change before checking that no DraMenu object is
        // left.
        EngineLoop.Step();
        Assert.Null(Object.FindObjectOfType<DraMenu>());
        Assert.Single(browser.GetHistory());
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void YesOnDialogueClosesItAndResolvesTrue()
    {
        var browser = Boot();
        bool? answer = null;
        // The handler given to Done sets answer, which stays null until the modal resolves.
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption
        {
            Param = new YesNoDialogueOption { yesNoWindowType = YesNoWindowType.Square, Message = "Use the card?" }
        }).Done(r => answer = r);
        // The modal is created under PageTop in the next frame, so it can only be looked up after
        // this step.
        EngineLoop.Step();

        var modal = browser.PageTop.GetComponentInChildren<YesNoDialogueModal>();
        Assert.True(Browser.ExistModal("YesNoDialogueModal"));
        Assert.Equal("Use the card?", modal.Square.Message.text);
        // A Square window is asked for, so the Rectangle layout's base object stays inactive.
        Assert.False(modal.Rectangle.Base.gameObject.activeSelf);

        modal.Yse();
        modal.DoClose(); // what the close animation calls when it ends
        EngineLoop.Step();
        Assert.True(answer);
        Assert.False(Browser.ExistModal("YesNoDialogueModal"));
        // Once the modal has closed, nothing is left under PageTop.
        Assert.Equal(0, browser.PageTop.childCount);
        Assert.Empty(EngineLoop.Errors);
    }

    /// <summary>
    /// Records each callback it gets, in order, so the test can check when the state machine calls
    /// them.
    /// </summary>
    class ProbeState : State
    {
        public List<string> Calls = new List<string>();
        /// <summary>
        /// The expected "Pre:Probe" shows that setter.LastState already holds the new state's name
        /// when PreUpdate runs.
        /// </summary>
        public override void PreUpdate(StateSetter setter) { Calls.Add("Pre:" + setter.LastState); }
        public override void Update(StateSetter setter) { Calls.Add("Update"); }
        public override void PostUpdate(StateSetter setter) { Calls.Add("Post"); }
    }

    [Fact]
    public void GachaStatesRunPreUpdateUpdatePostUpdate()
    {
        Boot();
        var host = new GameObject("Gacha");
        // The components are added while the object is inactive, and it is activated only after
        // Gacha.state_ is set, so the state is wired up before the object starts running.
        host.SetActive(false);
        var state = host.AddComponent<GachaState>();
        host.AddComponent<Gacha>().state_ = state;
        host.SetActive(true);
        var probe = new ProbeState();
        GachaSystem.Instance.stateManager_.GetStateMachine("Main").AddState("Probe", probe);

        EngineLoop.Step();
        Assert.Equal("GachaInitialize", state.LastState);
        Assert.Same(GachaSystem.Instance.stateManager_.GetStateMachine("Main"), state.MyStateMachine);

        state.ChangeState("Probe");
        // Two frames give PreUpdate once and then Update twice. Leaving the state at the next step
        // adds a single Post.
        EngineLoop.Run(2);
        state.ChangeState(GachaState.GachaStates.GachaMenu);
        EngineLoop.Step();
        Assert.Equal(new[] { "Pre:Probe", "Update", "Update", "Post" }, probe.Calls);
        Assert.Equal("GachaMenu", state.LastState);
    }

    [Fact]
    public void ConfigFileSetsGameSettings()
    {
        var dir = Path.Combine(Path.GetTempPath(), "fwtests_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var file = Path.Combine(dir, "ConfigDrs.txt");
        // The text has a '#' comment line, a key with spaces around '=' and one without, so both
        // forms must be parsed. FadeSpeed becomes the float 2.5.
        File.WriteAllText(file, "# local servers\nCfsUrl = http://127.0.0.1:8081/\nFadeSpeed=2.5\n");
        // The three static values are saved here and put back in finally, so later tests see the
        // settings they had before.
        var (oldName, oldUrl, oldSpeed) = (Configure.UserConfigFilename, GameSetting.CfsUrl, GameSetting.FadeSpeed);
        try
        {
            Configure.UserConfigFilename = file;
            Configure.Init();
            Assert.Equal("http://127.0.0.1:8081/", GameSetting.CfsUrl);
            Assert.Equal(2.5f, GameSetting.FadeSpeed);
        }
        finally
        {
            (Configure.UserConfigFilename, GameSetting.CfsUrl, GameSetting.FadeSpeed) = (oldName, oldUrl, oldSpeed);
        }
    }
}
