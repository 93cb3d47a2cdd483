/*
 * Scrollable list of event drama entries built from the server's event pairs, with a close entry
 * that sends a close request directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Msg;

public class DraEventList : ScrollListManager
{
    public Button Close;

    public void CreateEventList(List<DraEventDrama.Types.EventPair> data)
    {
        DestroyButtons();
        List<string> draEventNames = (data).Select(v => AppUtil.UnicodeToString(v.DraEvent.Name.Codes)).ToList();
        buttons_ = CreateButtons(draEventNames, new List<IGameUpdate>(), null).ToList();
        // Buttons, names and data are matched by index, so CreateButtons must return one button
        // per name in the same order. Each button is named with its event name and hash.
        for (int i = 0; i < buttons_.Count; i++) {
            (buttons_[i] as DrsGuiButton).SetName(draEventNames[i], data[i].Hash.ToString());
        }
        var scrollListItems = buttons_.Select(v => v.GetComponent<DraEventListItem>()).ToList();
        for (int i = 0; i < scrollListItems.Count; i++) {
            scrollListItems[i].Initialize(data[i]);
        }
        MoveTop();
    }

    public override void OnSelect(GameObject g)
    {
        // Any selected object whose name contains "close", in any letter case, sends a close
        // request instead of the normal selection.
        if(g.name.ToLower().Contains("close")) {
            DraEventDramaRequest req = new DraEventDramaRequest()
            {
                EventDramaCloseReq = true
            };
            GameManager.Instance.WriteMessage(req);
            return;
        }
        base.OnSelect(g);
    }
}
