/*
 * Vending page that shows the player's coin counts on activation and opens the machine modal for
 * the button pressed, clearing modal history and re-enabling the side buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace DraVending
{
    public class DraVendingPage : Page
    {
        /// <summary>
        /// Four entries, since (int)CoinType.Ikusei is 4; GetAllCointsCount fills indices 0 to 3.
        /// </summary>
        public TextMeshProUGUI[] CoinCountTmUis = new TextMeshProUGUI[(int)CoinType.Ikusei];
        public List<Button> MachineButtons = new List<Button>();
        public CanvasGroup SideButtonCanvasGroup;

        string[] modalNames = { "DraGachaMonoMachineModal", "DraGachaGoldMonoMachine", "DraGachaMonoYasine", "DraVendingMachine" };

        //init
        public override void OnActivatePage(PageOption opt)
        {
            AudioSystem.SwitchBgm("V3_BGM_066", true);
            GetAllCointsCount();
        }

        //獲得した全コインの数を取得する
        public void GetAllCointsCount()
        {
            for (int i = (int)CoinType.Monokuma; i <= (int)CoinType.Kibou; i++)
            {
                CoinCountTmUis[i].text = DRACoinManager.Instance.GetDataByEnum_S((CoinType)i);
            }
        }

        //マシンボタン選択
        public virtual void OnSelect(GameObject g)
        {
            // Util.GetId(g) is one-based here: ID 1 opens DraGachaMonoMachineModal and ID 4 opens
            // DraVendingMachine.
            AudioSystem.PlaySe("V3_SE_001");

            //マシンボタンを押して、対応したモーダルを呼び出し、自動販売機機能本体を起動する
            Browser.ShowModal(modalNames[Util.GetId(g) - 1], new ModalOption { Fade = true, ClearHistory = true });
            SideButtonCanvasGroup.alpha = 1;
            SideButtonCanvasGroup.interactable = true;
        }
    }
}
