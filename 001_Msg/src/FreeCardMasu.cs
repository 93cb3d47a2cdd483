/*
 * Gives the player up to three random cards sold on the island of the square they stopped on. It
 * then shows one dialog listing the cards or saying the bag is full, and waits until that dialog
 * closes. A negative island ID gives nothing and ends at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FreeCardMasu: Masu
{
    public override IEnumerator BlockAction()
    {
        bool isDouble = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;

        //カードマスの挙動を作成
        bool needWait = true;
        int currentIsland = (int)DRAGameMaster.Instance.Player.currentStopMasu.GetIslandID();
        if (currentIsland >= 0)
        {

            List<IkuseiCardList.CardList> islandCardList = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListsByIsland((DraIkuseiEnums.SellCardLocation)currentIsland);
            List<IkuseiCardList.CardList> randomCardList = new List<IkuseiCardList.CardList>();
            // Each of the three draws adds a card only while the bag holds fewer than 5. With the
            // double effect the same card is added a second time if room remains. Example: with 3
            // cards held and double on, the first draw adds its card twice and the later draws add
            // nothing.
            int count = 3;
            for (int i = 0; i < count; i ++)
            {
                int randomIndex = Random.Range(0, islandCardList.Count);
                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count < 5)
                {
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(islandCardList[randomIndex].GetSimpleCard());
                    randomCardList.Add(islandCardList[randomIndex]);
                    if (isDouble)
                    {
                        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count < 5)
                        {
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(islandCardList[randomIndex].GetSimpleCard());
                            randomCardList.Add(islandCardList[randomIndex]);
                        }
                    }
                }
            }

            var param = new YesNoDialogueOption();
            param.UseFullScreenButton = true;
            if(randomCardList.Count > 0)
            {
                param.yesNoWindowType = YesNoWindowType.Square;
                // Exactly three gained cards take the taller window; any other count, such as 2 or
                // 6, takes the shorter one.
                if (randomCardList.Count == 3)
                {
                    param.UesSizeMockup = YesNoSzieType.X800_Y500;
                }else
                {
                    param.UesSizeMockup = YesNoSzieType.X800_Y360;
                }
                foreach (var card in randomCardList)
                {
                    param.Message += string.Format("{0}を手に入れました!\n", card.m_ItemName);
                }
                // Removes the newline left after the last card line.
                param.Message = param.Message.TrimEnd('\n');
            }else
            {
                param.yesNoWindowType = YesNoWindowType.Rectangle;
                param.Message = "カードの所持数がいっぱいでこれ以上持てません！";
            }
   // Waits for any open dialog of the same kind to close before showing this one; needWait clears
   // only in the modal's callback.
   yield return new WaitUntil(()=> !Browser.ExistModal("YesNoDialogueModal"));
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param }).Then(
                res =>
                {
                    needWait = false;
                }
            );
        }
        else
        {
            needWait = false;
        }

        yield return new WaitUntil(() => !needWait);
    }
}
