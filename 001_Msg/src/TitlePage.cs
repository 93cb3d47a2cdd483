/*
 * Title page that waits for GameManager once it finishes, applies debug jump parameters from its
 * options, then returns to DraTitle with a fade and cleared history.
 */
using System.Collections;
using UnityEngine;

public class TitlePage : Page
{
  public override IEnumerator OnFinishGoTo(PageOption opt)
  {
    // ゲーム本体側Managerの初期化完了待ち
    while (!GameManager.HasInstance)
      yield return null;

    // The format is room:scene or room:scene:sId. "3:12" gives room 3, scene 12 and sId 0, and
    // "3:12:5" sets sId to 5. Other part counts are ignored, and a part that is not a number makes
    // int.Parse throw.
    string sceneStr = opt.GetStringParam("scene", null);
    if (sceneStr != null)
    {
      string[] data_ = sceneStr.Split(new char[] { ':' });
      if (data_.Length == 2 || data_.Length == 3)
      {
        int roomId = int.Parse(data_[0]);
        int sceneId = int.Parse(data_[1]);
        int sId = 0;
        if (data_.Length == 3)
        {
          sId = int.Parse(data_[2]);
        }

        // Only the exact lowercase string true turns this on.
        bool stopPreparation = ("true" == opt.GetStringParam("StopPreparation", null));
        DebugMenuView.GotoScene(roomId, sceneId, sId, stopPreparation, false);
      }
    }

    string omakeStr = opt.GetStringParam("omake", null);
    if (omakeStr != null)
    {
      // Matched without regard to case; any value other than success, rpg or ainori is ignored.
      switch (omakeStr.ToLower())
      {
        case "success":
          DebugMenuView.GotoOmake(Msg.Progress.Types.ePROGRESS.ProgressSuccessMode, new Msg.DebugSceneJumpRequest()
          {
            GoDraEventDrama = true
          });
          break;
        case "rpg":
          DebugMenuView.GotoOmake(Msg.Progress.Types.ePROGRESS.ProgressRpgMode, null);
          break;
        case "ainori":
          DebugMenuView.GotoOmake(Msg.Progress.Types.ePROGRESS.ProgressAinoriMode, null);
          break;
      }
    }

    // Runs whether or not a jump was made, and forwards the same scene string.
    Close(opt.GetStringParam("scene", null));
  }

    void Close(string sceneStr)
    {
        // With no scene, the stored preference InitializeTitleSelector.GoMainGame chooses between
        // the title with scene DraMainGame and the plain title.
        if (sceneStr == null)
        {
            if(PrefsFormatter.GetBool(
                "InitializeTitleSelector.GoMainGame", false))
            {
                    Browser.GoTo("DraTitle?scene=" + "DraMainGame", new PageOption
                {
                    Fade = true,
                    ClearHistory = true
              });
            }
            else
            {
                Browser.GoTo("DraTitle", new PageOption
                {
                  Fade = true,
                  ClearHistory = true
                });
            }
        }
        else
        {
            Browser.GoTo("DraTitle?scene=" + sceneStr, new PageOption
            {
                Fade = true,
                ClearHistory = true
            });
        }
    }
}
