/*
 * Mirrors the server's remote debug menu as three button lists (tree, parameters, values) and
 * turns taps on them into virtual pad keys and cursor requests. Each frame, beforeProcess decides
 * whether the view is active. process then redraws the list for the current focus, translates any
 * pending tap, runs the automatic start sequence, and sends one SpDebugRemoteMenuControlRequest
 * carrying the three list request ids before clearing them. The automatic sequence is a
 * frame-by-frame state machine in state_ that walks the menu to a configured chapter and scene
 * while DebugStartEnabled is set. The static helpers send one-shot scene jump and save data
 * requests on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Game;
using Msg;
using static Msg.SpDebugRemoteMenuControl.Types;

public class DebugMenuView : BaseGameView<SpFocus>
{
    public static bool LogEnabled = false;

    //
    public ButtonListManager Tree;
    public ButtonListManager Parameters;
    public ButtonListManager Values;

    /// <summary>
    /// Number of tree entries including the appended Close entry; process treats a tree request id
    /// equal to this as Close.
    /// </summary>
    int treeCount_ = 0;
    /// <summary>
    /// Step of the automatic start sequence. It advances only when the server echoes the expected
    /// cursor or focus, and past step 11 no case matches, so it does nothing until reset.
    /// </summary>
    int state_ = 0;

    /// <summary>
    /// Frame counter shared by all steps and not reset between them. It throttles presses to every
    /// 80th frame in step 0 and every other frame in the later steps.
    /// </summary>
    int waitCount = 0;

    protected override void beforeProcess(UpdateFrame mes)
    {
        gameViewState_.Active = mes.SpDebugRemoteMenuControl.IsActive;
        // While the menu is closed but an automatic start is wanted, TriggerR is pushed every
        // frame. This is the same key that Close and the end of the sequence send. It is not
        // pushed while the trial kotodama menu is showing.
        if (!gameViewState_.Active && mes.SpDebugRemoteMenuControl.DebugStartEnabled && !mes.TrialKotodama.IsActive) {
            // サーバ側で再生カウント60でトリガーRが発動するが、
            // コントローラニューとほぼ同時なのでラグが発生する。
            GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxTriggerR);
        }
        logEnabled = gameViewState_.Active && LogEnabled;
    }

    protected override SpFocus getMode(UpdateFrame mes)
    {
        return mes.SpDebugRemoteMenuControl.SpFocus;
    }

    protected override void process(SpFocus mode, UpdateFrame mes)
    {
        var data = mes.SpDebugRemoteMenuControl;

        // Redrawing first makes the lists match this frame's focus before any tap on them is
        // interpreted.
        redraw(mes);

        // A tree tap made while focus is on the tree becomes TriggerR for Close or Button2 for any
        // other entry. From a deeper focus it becomes Button3, which the auto sequence's step 8
        // relies on to step focus back one level.
        if (Tree.RequestId > 0) {
            switch (data.SpFocus) {
                case SpFocus.FocusTree:
                    if (Tree.RequestId == treeCount_) {  // Close
                        GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxTriggerR);
                    } else {
                        GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                    }
                    break;
                // This tap only moves focus back, so every request is dropped and nothing is sent
                // this frame.
                default:
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3);
                    // 再描画用
                    Tree.ClearRequest();
                    Parameters.ClearRequest();
                    Values.ClearRequest();
                    return;
            }
        }
        // Parameter taps follow the same rule: Button2 from page focus, otherwise Button3 to step
        // back.
        if (Parameters.RequestId > 0) {
            switch (data.SpFocus) {
                case SpFocus.FocusPage:
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                    break;
                default:
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3);
                    // 再描画用
                    Tree.ClearRequest();
                    Parameters.ClearRequest();
                    Values.ClearRequest();
                    return;
            }
        }
        // A value tap is confirmed with the A button; its id still goes out as SpCursorLocate3
        // below.
        if (Values.RequestId > 0) {
            virtualInputManager_.PushA();
        }
        // This request is written every frame, even when all three ids are 0.
        var req = new SpDebugRemoteMenuControlRequest()
        {
            SpCursorLocate = Tree.RequestId,
            SpCursorLocate2 = Parameters.RequestId,
            SpCursorLocate3 = Values.RequestId,
        };
        // The auto sequence may overwrite the cursor fields, so it must run after the request is
        // built and before it is written.
        processAutoSelect(mes, req);
        GameManager.Instance.WriteMessage(req);

        // Clearing after sending makes each tap go out only once.
        Tree.ClearRequest();
        Parameters.ClearRequest();
        Values.ClearRequest();
    }

    // デバッグ起動編
    void processAutoSelect(UpdateFrame mes, SpDebugRemoteMenuControlRequest req)
    {
        // Cursor targets are requested one above the value the server reports once reached. For
        // example, step 0 requests 3 and advances when SpCursorLocate reads 2.
        var data = mes.SpDebugRemoteMenuControl;

        if( !data.DebugStartEnabled ) {
            return;
        }

        // Reaching the trial kotodama menu also restarts the sequence at step 0 with a fresh
        // counter.
        if (mes.TrialKotodama.IsActive) {       // 試練コトダマデバッグメニューが表示されたら終了
            GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxTriggerR);
            state_ = 0;
            waitCount = 0;
        }

        switch (state_) {
            case 0:// サブメニューを選択する。
                log("0");
                // The cursor target is only sent on waitCount 0, 80, 160 and so on, which gives
                // the server time to move before it is asked again.
                if ((waitCount++ % 80) == 0) {
                    req.SpCursorLocate = 3;
                }
                if (data.SpCursorLocate == 2) {
                    ++state_;
                }
                break;
            case 1: // メニューに移動する。
                log("1");
                // Button2 is pushed every other frame until the focus reaches the page list.
                if ((waitCount++ % 2) == 0) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                }
                if (data.SpFocus == SpFocus.FocusPage) {
                    ++state_;
                }
                break;
            case 2: // パラメーターを選択
                log("2");
                if ((waitCount++ % 2) == 0) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                }
                if (data.SpFocus == SpFocus.FocusValue) {
                    ++state_;
                }
                break;
            case 3: // メニューに戻る
                log("3");
                if ((waitCount++ % 2) == 0) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                }
                if (data.SpFocus == SpFocus.FocusTree) {
                    ++state_;
                }
                break;
            case 4: // チャプター選択
                log("4");
                // Unlike step 0, the cursor target is written on every frame.
                req.SpCursorLocate = 3;
                if (data.SpCursorLocate == 2) {
                    ++state_;
                }
                break;
            case 5: // パラメーターに移動
                log("5");
                if ((waitCount++ % 2) == 0) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                }
                if (data.SpFocus == SpFocus.FocusPage) {
                    ++state_;
                }
                break;
            case 6: // バリューに移動
                log("6");
                if ((waitCount++ % 2) == 0) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                }
                if (data.SpFocus == SpFocus.FocusValue) {
                    ++state_;
                }
                break;
            case 7: // チャプター選択
                log("7");
                // Example: chapter 3 gives target 4. For a scene of 200 or more, 8 is added to
                // give 12, and the step advances when the server reports 11.
                req.SpCursorLocate3 = 1 + mes.SpDebugRemoteMenuControl.DebugStartChapter;
                if (mes.SpDebugRemoteMenuControl.DebugStartScene >= 200) {       // 戦闘ならオフセットを足す
                    req.SpCursorLocate3 += 8;                                  // 決め打ちでオフセット値を足すよ
                }
                if (data.SpCursorLocate3 == req.SpCursorLocate3 - 1) {
                    ++state_;
                    break;
                }
                break;
            case 8: // パラメーターに移動
                log("8");
                if ((waitCount++ % 2) == 0) {
                    // Button3 moves focus back from the value list to the page list.
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3);
                }
                if (data.SpFocus == SpFocus.FocusPage) {
                    ++state_;
                }
                break;
            case 9:  // シーン選択
                log("8");
                // Requests parameter 2 and waits until the server reports 1.
                req.SpCursorLocate2 = 2;
                if (data.SpCursorLocate2 == 1) {
                    state_++;
                    break;
                }
                break;
            case 10: // バリューに移動
                log("10");
                if ((waitCount++ % 2) == 0) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                }
                if (data.SpFocus == SpFocus.FocusValue) {
                    ++state_;
                }
                break;
            case 11:
                log("11");
                if ((waitCount++ % 2) == 0) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
                }
                // On Finished the menu is closed with TriggerR and state_ becomes 12, which
                // matches no case.
                if (data.Finished) {
                    GameManager.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxTriggerR);
                    state_++;
                    break;
                }
                break;
        }
    }

    void redraw(UpdateFrame mes)
    {
        // Only the list for the current focus builds buttons; drawValues also removes the value
        // buttons when focus has left them.
        drawTree(mes);
        drawParameters(mes);
        drawValues(mes);
    }

    void drawTree(UpdateFrame mes)
    {
        var data = mes.SpDebugRemoteMenuControl;
        if (data.SpFocus != SpFocus.FocusTree) {
            return;
        }

        var names = data.TreeNames;

        // An empty name list keeps the current buttons. A new list clears the deeper lists and
        // appends Close last, so its id equals treeCount_.
        if (names.Count > 0) {
            Parameters.DestroyButtons();
            Values.DestroyButtons();
            names.Add("Close");
            treeCount_ = names.Count;
        }else {
            return;
        }
        var btns = Tree.CreateButtons(names,
            stateMachines_, null);
        interactiveObjects_.AddRange(btns);
        btns.Distinct();
    }

    void drawParameters(UpdateFrame mes)
    {
        var data = mes.SpDebugRemoteMenuControl;
        var names = data.ParameterNames;

        // Parameters are rebuilt only while focus is on the page list and names have arrived;
        // otherwise the existing buttons stay.
        if (data.SpFocus != SpFocus.FocusPage) {
            return;
        }

        if (!(names.Count > 0)) {
            return;
        }
        interactiveObjects_.AddRange(Parameters.CreateButtons(names,
            stateMachines_, null));
        interactiveObjects_.Distinct();
    }

    void drawValues(UpdateFrame mes)
    {
        var data = mes.SpDebugRemoteMenuControl;

        // Leaving value focus destroys the value buttons, so no stale values remain.
        if (data.SpFocus != SpFocus.FocusValue) {
            Values.DestroyButtons();
            return;
        }

        var names = data.ValueNames;

        if (!(names.Count > 0)) {
            return;
        }
        interactiveObjects_.AddRange(Values.CreateButtons(names,
            stateMachines_, null));
        interactiveObjects_.Distinct();
    }

    public static void GotoScene(int chapter, int scene, int subscene = 0, bool stopPreparation = false, bool stopKotodamaSelect = false)
    {
        // Example: chapter 3 sets SelectNo to 13.
        GameManager.Instance.SelectNo = chapter + 10;   //チャプター[プロローグ]のTitleには、SelectNo==11を渡している

        var req = new DebugSceneJumpRequest()
        {
            Mode = DebugSceneJumpRequest.Types.Mode.Load,
            Chapter = chapter,
            Scene = scene,
            StopPreparation = stopPreparation,
            StopKotodamaSelect = stopKotodamaSelect
        };
        // Scene 0 of chapters 1 to 16 skips kotodama selection whatever stopKotodamaSelect says.
        if (scene == 0 && chapter >= 1 && chapter <= 16) {
            //シーン0始まりの通常バトルはチャプター毎に異なるため、強制的にスキップさせなくてはいけない
            req.StopKotodamaSelect = true;
        }

        // The recorded URL has chapter and scene, a subscene fixed at 0, and the stop-preparation
        // flag only when it is set.
        string stopPreparationStr = stopPreparation ? "&StopPreparation=true" : string.Empty;
        var url = $"drs///TitlePage?scene={chapter}:{scene}:0" + stopPreparationStr;

        // 「インストーラ起動後」にgotoメニューで前回起動URLに戻れなくする対策
        InitializeTitleSelector.SetLastTimeUrl(url);
        UnityEngine.Debug.Log(url);

        // The URL is recorded and logged before the jump request is sent.
        GameManager.Instance.WriteMessage(req);
    }

    public static void GotoOmake(Progress.Types.ePROGRESS mode, DebugSceneJumpRequest defaultRequest = null)
    {
        GameSetting.BootUrlProgress = mode;     // 起動URL更新
        // A caller-supplied request is reused with its other fields kept, and only
        // DebugStartOmakeGame is set on it.
        var req = defaultRequest != null ? defaultRequest : new DebugSceneJumpRequest();
        req.DebugStartOmakeGame = mode;     // 起動URL更新済みだけど後方互換性のため残してます。
        GameManager.Instance.WriteMessage(req);
    }

    public static void GotoGallery(Progress.Types.ePROGRESS mode)
    {
        GameSetting.BootUrlProgress = mode;     // 起動URL更新
        // Unlike GotoOmake, a fresh request is always built here.
        var req = new DebugSceneJumpRequest()
        {
            DebugStartGallery = mode
        };
        GameManager.Instance.WriteMessage(req);
    }

    public static void SaveDataFullOpen()
    {
        // Each save data helper sends one DebugSaveDataRequest with a single flag set.
        var req = new DebugSaveDataRequest()
        {
            AllOpen = true,
        };
        GameManager.Instance.WriteMessage(req);
    }

    public static void SaveDataSupplyMax()
    {
        var req = new DebugSaveDataRequest()
        {
            SupplyMax = true,
        };
        GameManager.Instance.WriteMessage(req);
    }

    public static void SaveDataSupplyZero()
    {
        var req = new DebugSaveDataRequest()
        {
            SupplyZero = true,
        };
        GameManager.Instance.WriteMessage(req);
    }

    public static bool IsDebugCasino = false; // カジノデバック用
}
