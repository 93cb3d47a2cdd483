/*
 * Drives the event drama screen from each update frame and exposes static helpers that send
 * DraEventDramaRequest messages. beforeProcess sets the active flag, and the static ready flag
 * copies it, so the helpers do nothing while the mode is None. In Ready mode, the event list and
 * the name-to-hash map are rebuilt whenever a frame carries event data, and a picked event is sent
 * as a play request. In RunEvent mode, the list is hidden and taps become message advance, skip or
 * choice requests.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using Msg;
using UnityEngine.UI;

public class DraEventDramaUiView : BaseGameView<DraEventDrama.Types.Mode>
{
    public static bool LogEnabled = false;
    public static bool AutoSkip = false;

    public DraEventList DraEventList;
    public DraEventChoiceSelectResult DraEventChoiceSelectResult;

    private static bool ready = false;
    /// <summary>
    /// Filled from the last event data received in Ready mode and keyed by the decoded event names.
    /// </summary>
    private static Dictionary<string, int> eventNamesMap = new Dictionary<string, int>();

    public static int GetEventHash(string name)
    {
        // Returns 0 both before the view is ready and for unknown names, so a 0 result does not
        // tell these cases apart.
        if (!ready) {
            return 0;
        }
        int hash;
        if (eventNamesMap.TryGetValue(name, out hash)) {
            return hash;
        }
        return 0;
    }

    public static void LoadEventsDataRequest()
    {
        if (!ready) {
            return;
        }
        DraEventDramaRequest req = new DraEventDramaRequest()
        {
            EventsDataReq = true
        };
        GameManager.Instance.WriteMessage(req);
    }

    public static void PlayEventRequest(int hash)
    {
        if (!ready) {
            return;
        }
        DraEventDramaRequest req = new DraEventDramaRequest()
        {
            EventPlayReq = hash
        };
        GameManager.Instance.WriteMessage(req);
    }

    public static void PlayEventRequest(string name)
    {
        if (!ready) {
            return;
        }
        int hash = GetEventHash(name);
        // Unknown names send nothing, unlike the hash overload, which forwards any value.
        if (hash != 0) {
            DraEventDramaRequest req = new DraEventDramaRequest()
            {
                EventPlayReq = hash
            };
            GameManager.Instance.WriteMessage(req);
        }
    }

    public static void EndEventReqeust()
    {
        if (!ready) {
            return;
        }
        DraEventDramaRequest req = new DraEventDramaRequest()
        {
            EventEndReq = true
        };
        GameManager.Instance.WriteMessage(req);
    }

    public static void ChangeEventLangDramaRequest(DraEventDramaRequest.Types.Lang lang)
    {
        if (!ready) {
            return;
        }
        DraEventDramaRequest req = new DraEventDramaRequest() { EventDramaLangReq = lang };
        GameManager.Instance.WriteMessage(req);
    }

    public static void CloseEventDramaRequest()
    {
        if (!ready) {
            return;
        }
        DraEventDramaRequest req = new DraEventDramaRequest() { EventDramaCloseReq = true };
        GameManager.Instance.WriteMessage(req);
    }

    protected override DraEventDrama.Types.Mode getMode(UpdateFrame mes)
    {
        return mes.DraEventDrama.Mode;
    }

    protected override void beforeProcess(UpdateFrame mes)
    {
        gameViewState_.Active = getMode(mes) != DraEventDrama.Types.Mode.None;

        // Updated every frame, so the static helpers act only while the last frame's mode was not
        // None.
        ready = gameViewState_.Active;

        logEnabled = gameViewState_.Active && LogEnabled;
    }


    protected override void enterMode(DraEventDrama.Types.Mode newMode, UpdateFrame mes)
    {
        // The event list stays hidden for the whole RunEvent mode, and exitMode shows it again
        // when that mode ends.
        if (newMode == DraEventDrama.Types.Mode.RunEvent) {
            DraEventList.gameObject.SetActive(false);
        }
    }

    protected override void exitMode(DraEventDrama.Types.Mode oldMode, UpdateFrame mes)
    {
        if (oldMode == DraEventDrama.Types.Mode.RunEvent) {
            DraEventList.gameObject.SetActive(true);
        }
    }

    protected override void process(DraEventDrama.Types.Mode mode, UpdateFrame mes)
    {
        var data = mes.DraEventDrama;
        switch (mode) {
            case DraEventDrama.Types.Mode.Ready:
                // Frames carrying event data replace the map and the list; frames without it
                // handle a pick from the list instead.
                if (data.EventsData.Count > 0) {
                    eventNamesMap.Clear();
                    foreach (var v in data.EventsData) {
                        Debug.Log(AppUtil.UnicodeToString(v.DraEvent.Name.Codes) + "\t" + v.Hash);
                        // Dictionary.Add throws on a repeated key, so two events with the same
                        // decoded name stop the rebuild.
                        eventNamesMap.Add(AppUtil.UnicodeToString(v.DraEvent.Name.Codes), v.Hash);
                    }
                    DraEventList.CreateEventList(data.EventsData);
                } else {
                    if (this.DraEventList.RequestId != 0) {
                        var req = new DraEventDramaRequest()
                        {
                            EventPlayReq = DraEventList.RequestId,
                        };
                        sendRequest(req);
                    }
                }
                break;
            case DraEventDrama.Types.Mode.RunEvent:
                switch (data.EventChoice.Mode) {
                    case SuccessScriptChoice.Types.Mode.Ready:
                        // With AutoSkip set, skip is pushed every frame. Otherwise a tap advances
                        // and a long tap skips, and both are pushed in one frame if both flags are
                        // set.
                        if (AutoSkip) {
                            virtualInputManager_.PushTalkMessageSkip();
                        } else {
                            if (touchArea_.Taped) {
                                virtualInputManager_.PushTalkMessageNext();
                            }
                            if (touchArea_.LongTaped) {
                                virtualInputManager_.PushTalkMessageSkip();
                            }
                        }
                        break;
                    case SuccessScriptChoice.Types.Mode.ChoiceWait:
                        // The chosen id is wrapped in a choice request inside the drama request,
                        // then cleared so it goes out only once.
                        if (DraEventChoiceSelectResult.RequestId > 0) {
                            var choice = new SuccessScriptChoiceRequest()
                            {
                                ChoiceSelectRes = DraEventChoiceSelectResult.RequestId,
                            };
                            var req = new DraEventDramaRequest()
                            {
                                EventChoiceReq = choice,
                            };
                            GameManager.Instance.WriteMessage(req);
                            DraEventChoiceSelectResult.ClearRequest();
                        }
                        break;
                }
                break;
            // Reload needs no handling here.
            case DraEventDrama.Types.Mode.Reload:
                break;
        }
    }
}
