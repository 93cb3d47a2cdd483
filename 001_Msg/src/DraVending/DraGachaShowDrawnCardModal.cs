/*
 * Shows one drawn reward. Activation sets ModalResult to false, reads the Reward from the option
 * and starts a coroutine that loads the card sprite by a name built from the rarity suffix and ID.
 * It then waits until the full-screen button is clicked and closes.
 */
using RSG;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace DraVending
{
    public class DraGachaShowDrawnCardModal : Modal
    {
        public Image CardImg;
        public Button FullScreenBtn;

        bool isWaiting;
        Reward reward;

        //debug
        public TextMeshProUGUI debugCardInfoText;

        //初期化
        public override void OnActivateWidget(ModalOption Option)
        {
            ModalResult = false;
            isWaiting = true;
            reward = (Reward)Option.Param;
            StartCoroutine("ShowCard");
            FullScreenBtn.onClick.AddListener(() => OnCheck());
        }

        //カードを表すスプライトを呼び出し、表示
        IEnumerator ShowCard()
        {
            // rareCardTmp maps S to "u" and then R to "s", so R stops at "s"; it feeds only the
            // swing check, while the sprite name keeps the unmapped suffix.
            var rareCardTmp = reward.Rarity.ToString().Split('_').Last().ToLower();

            if(rareCardTmp== "s")
            {
                rareCardTmp = "u";

            }
            if (rareCardTmp == "r")
            {
                rareCardTmp = "s";
            }
            // D3 pads to three digits, e.g. R with ID 7 gives "card_r_007". IDs of 1000 or more
            // keep all their digits.
            var name = "card_"+reward.Rarity.ToString().Split('_').Last().ToLower() +"_"+ reward.RewardID.ToString("D3");

            // S and U both reach "u" and swing.
            if (rareCardTmp == "u")
            {
                Debug.Log("swing Card = " + name);
            }
            CardImg.sprite = CharacterDataManager.Instance.GetcharacterCardCatchById(name);
            debugCardInfoText.text = name;


            // The coroutine holds here until OnCheck clears isWaiting.
            yield return new WaitUntil(() => !isWaiting);
            Close();
        }

        //カード表示モーダルをクリックする
        public void OnCheck()
        {
            isWaiting = false;
        }
    }
}
