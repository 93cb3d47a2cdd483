/*
 * Card data: CardList rows come from the card table, SimpleCard is the lighter copy a player
 * holds, CharacterCardPack is the held bag, and CardLog records each used card with its remaining
 * effect turns. A card enters the bag through AddCard, which sets its effect time. UseCard logs it
 * in CardLog, removes it and starts its effect coroutine by reflection. Both TurnCost methods
 * count effect times down once per call, and several methods reach the bag and log through
 * MonoSingleton<DRAUserData> instead of this instance. Saving keeps only IDs, plus effect times
 * for the log.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class IkuseiCardList
{
	public class CardList
	{
		public int m_ID;
		public string m_ItemName;
		public string m_ItemDescription;
		public string m_EffectDescription;
		public DraIkuseiEnums.CardType CardType;
        public List<DraIkuseiEnums.SellCardLocation> SellCardLocations = new List<DraIkuseiEnums.SellCardLocation>();
		public int Price;

        public void ShowData()
        {
            Debug.Log(string.Format("|CardList| ID:{0} [Name:{1}] [Description:{2}] [EffectDescription:{3}] [CardType:{4}] [Price:{5}]\n",
                m_ID, m_ItemName, m_ItemDescription, m_EffectDescription, CardType, Price));
        }

        /// <summary>
        /// Copies only ID, names, descriptions and type; Price and SellCardLocations stay on the
        /// row, and m_EffectTime stays 0 until CheckEffectTime runs.
        /// </summary>
        public SimpleCard GetSimpleCard()
        {
            SimpleCard card = new SimpleCard();
            card.Set(this);
            return card;
        }

	}
    [System.Serializable]
    public class SimpleCard
    {
        public int m_ID;
        public int m_EffectTime;
        public string m_ItemName;
        public string m_ItemDescription;
        public string m_EffectDescription;
        public DraIkuseiEnums.CardType CardType;

        /// <summary>
        /// An ID of -1, "None" texts and the NONE type mark an empty card.
        /// </summary>
        public SimpleCard()
        {
            m_ID = -1;
            m_EffectTime = 0;
            m_ItemName = "None";
            m_ItemDescription = "None";
            m_EffectDescription = "None";
            CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_NONE;

        }

        public void Set(CardList cardData)
        {
            m_ID = cardData.m_ID;
            m_ItemName = cardData.m_ItemName;
            m_ItemDescription = cardData.m_ItemDescription;
            m_EffectDescription = cardData.m_EffectDescription;
            CardType = cardData.CardType;
        }

        /// <summary>
        /// Derives the effect time from the enum name of m_ID. A name containing "Tmp_" takes the
        /// number after its last underscore, so a name ending in "_3" gives 3, and a non-numeric
        /// last segment makes int.Parse throw FormatException. ShinsennaSake gets 5 and Masubai
        /// gets 1, which drive the two TurnCost methods. Every other ID, including one with no enum
        /// name (ToString then gives only digits), gets 0.
        /// </summary>
        public void CheckEffectTime()
        {
            DraIkuseiEnums.Card cardType = (DraIkuseiEnums.Card)m_ID;
            // ターン経過で効果時間の短縮する効果の場合
            if (cardType.ToString().Contains("Tmp_"))
            {
                string[] str = cardType.ToString().Split('_');
                m_EffectTime = int.Parse(str.Last());
            }
            else if (cardType == DraIkuseiEnums.Card.IKUSEI_CARD_ShinsennaSake)
            {
                m_EffectTime = 5;
            }
            else if(cardType == DraIkuseiEnums.Card.IKUSEI_CARD_Masubai)
            {
                m_EffectTime = 1;
            }
            else
            {
                m_EffectTime = 0;
            }
        }
    }

    /// <summary>
    /// 所持カード
    /// </summary>
    public class CharacterCardPack
    {
        /// <summary>
        /// Public list; ReplaceAll and LoadData swap in a new list, so a reference taken to the old
        /// list no longer tracks the bag.
        /// </summary>
        public List<SimpleCard> CardBag = new List<SimpleCard>();

        /// <summary>
        /// カードバック内カードを全取得
        /// </summary>
        public List<SimpleCard> GetCardBag()
        {
            // Returns a new list holding the same card objects. Adding to or removing from it
            // leaves the bag alone, but changing a card's fields, as CardLog does with CardType,
            // changes the card in the bag.
            return CardBag.ToList();
        }

        /// <summary>
        /// カードを新しく保有する
        /// </summary>
        public void AddCard(SimpleCard newCard)
        {
            // Sets the effect time on the caller's own instance before storing it, so the bag
            // holds that same object.
            newCard.CheckEffectTime();
            CardBag.Add(newCard);
        }

        /// <summary>
        /// カードを捨てる・売る
        /// </summary>
        public void RemoveCard(SimpleCard targetCard)
        {
            // Removes the first entry that is this same object, since SimpleCard has no Equals
            // override; does nothing if there is none.
            CardBag.Remove(targetCard);
        }

        /// <summary>
        /// 特定のカードを置き換える
        /// </summary>
        public void ReplaceCard(int CardBagIndex, SimpleCard newCards)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0..Count-1; the new card is
            // stored as given, without CheckEffectTime.
            CardBag[CardBagIndex] = newCards;
        }
        
        /// <summary>
        /// カードバック内カードを全入替える
        /// </summary>
        public void ReplaceAll(List<SimpleCard> newCards)
        {
            // Adopts the caller's list itself, not a copy, so later changes through either
            // reference affect the bag.
            CardBag = newCards;
        }

        /// <summary>
        /// カードバック内カードを全削除
        /// </summary>
        public void ClearAllCard()
        {
            CardBag.Clear();            
        }

        /// <summary>
        /// セーブデータ用に変換
        /// </summary>
        public string CreateSaveData()
        {
            SaveCharacterCardPack saveData = new SaveCharacterCardPack();
            // Only card IDs are saved, and effect times are rebuilt on load, so a ShinsennaSake
            // saved with 2 turns left comes back with 5.
            return saveData.SetToJson(CardBag);
        }

        /// <summary>
        /// セーブデータから反映
        /// </summary>
        public void LoadData(string data)
        {
            // Loaded cards come fresh from the card table, and their effect time is set again by
            // CheckEffectTime.
            SaveCharacterCardPack loadData = JsonUtility.FromJson<SaveCharacterCardPack>(data);
            CardBag = new List<SimpleCard>();
            if (loadData.Cards.Length > 0)
            {
                foreach (var newCardId in loadData.Cards)
                {
                    // Each card is rebuilt from the table row for its ID, so names and types come
                    // from the table at load time, not from the save.
                    SimpleCard loadedCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(newCardId).GetSimpleCard();
                    loadedCard.CheckEffectTime();
                    CardBag.Add(loadedCard);
                }
            }
        }

        public void TurnCost()
        {
            // Works on the global user data's bag rather than this instance's list, because the
            // local name hides the field. Replacing an entry inside the loop keeps the count, so
            // the indices stay valid.
            List<SimpleCard> CardBag = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag;
            for (int i = 0; i < CardBag.Count; i++)
            {
                // 変化用フラグ
                bool effect = false;
                string message = "";
                // 新鮮な鮭
                if (CardBag[i].m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_ShinsennaSake)
                {
                    // Card 40 counts down each turn; at 0 it is swapped for card 41.
                    if (CardBag[i].m_EffectTime > 0)
                    {
                        CardBag[i].m_EffectTime--;
                    }
                    // With the 5 turns from CheckEffectTime, the fifth call brings the count to 0
                    // and swaps the card in that same call. A sake already at 0 is swapped on the
                    // first call. The replacement skips CheckEffectTime, so its effect time stays
                    // 0.
                    if (CardBag[i].m_EffectTime == 0)
                    {
                        // 対象のカードを腐った鮭のカードに置き換える
                        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.ReplaceCard(
                            i,
                            DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId((int)DraIkuseiEnums.Card.IKUSEI_CARD_KusaatanaSake).GetSimpleCard()
                            );

                        // フラグ変化
                        effect = true;
                        message = "新鮮な鮭が腐っています!";
                    }
                }

                // 変化処理
                if (effect)
                {
                    var dialogueOption = new YesNoDialogueOption();
                    dialogueOption.yesNoWindowType = YesNoWindowType.Rectangle;
                    dialogueOption.UseFullScreenButton = true;
                    dialogueOption.Message = message;

                    // One modal opens per changed card inside the loop, so two sakes turning in
                    // the same turn show two dialogs; the bool result is not read here.
                    Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = dialogueOption });
                }
            }
        }

        public bool CheckCardInCardBag(int cardID)
        {
            // Matches by ID only, so any copy of the card counts.
            var card = CardBag.Find(x => x.m_ID == cardID);

            if (card == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Precondition: a card with this ID is in the bag. Otherwise Find gives null, IndexOf
        /// gives -1 and the indexer throws ArgumentOutOfRangeException before anything is logged.
        /// </summary>
        public void UseCard(int cardID)
        {
            var card = CardBag.Find(x => x.m_ID == cardID);
            int index = CardBag.IndexOf(card);            
            // Logging comes before removal. When a Masubai is used, CardLog.SetCard marks every
            // Masubai in the global bag unusable, this one included, just before it is removed.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.SetCard(CardBag[index]);
            DRAGameMaster.Instance.Player.SEPlayer.PlaySE("V3_SE_156");
            RemoveCard(CardBag[index]);

            DraIkuseiEnums.Card cardType = (DraIkuseiEnums.Card)cardID;
            string[] str = cardType.ToString().Split('_');
            // The effect class name is the third underscore-separated part of the enum name plus
            // "Card", so IKUSEI_CARD_Masubai becomes MasubaiCard. With throwOnError true, a
            // missing class throws TypeLoadException. The class needs a public parameterless
            // constructor, a SetInit taking the card enum and a CardAction returning IEnumerator.
            System.Type type = System.Type.GetType("" + str[2] + "Card", true);
            object obj = System.Activator.CreateInstance(type);
            type.GetMethod("SetInit").Invoke(obj, new object[] { cardType });
            var cardEffect = (IEnumerator)type.GetMethod("CardAction").Invoke(obj, null);

            // The effect runs as a coroutine on DRAGameMaster, so it continues after UseCard
            // returns and after the card has left the bag.
            DRAGameMaster.Instance.StartCoroutine(cardEffect);
        }
    }

    /// <summary>
    /// セーブ用に、所持カードのIDを保持するクラス
    /// </summary>
    public class SaveCharacterCardPack
    {
        public int[] Cards;

        /// <summary>
        /// Keeps bag order and writes one ID per held copy; JsonUtility serializes only the Cards
        /// array.
        /// </summary>
        public string SetToJson(List<SimpleCard> cardBag)
        {
            var cardIDList = new List<int>();
            for (int i = 0; i < cardBag.Count; i++)
            {
               cardIDList.Add(cardBag[i].m_ID);
            }
            Cards = cardIDList.ToArray();
            return JsonUtility.ToJson(this);
        }
    }


    public class CardLog
    {
        /// <summary>
        /// Grows with every SetCard call and is never shortened here; finished entries stay in the
        /// list with effect time 0.
        /// </summary>
        public List<CardLogInfo> totalUsedCard = new List<CardLogInfo>();
        public SimpleCard LastUsedCard;
        /// <summary>
        /// True while a logged Masubai still has effect time left; while it is set, Masubai cards
        /// in the bag carry the UNUSEABLE_SELLABLE type.
        /// </summary>
        public bool IsDoubleEffect = false;
        // おいしいカード用フラグ
        public SimpleCard WaitForUseCard;
        public void SetCard(SimpleCard card)
        {
            LastUsedCard = card;
            // The entry copies the card's current effect time, so only cards that went through
            // CheckEffectTime count down later.
            totalUsedCard.Add(new CardLogInfo().Set(card));

            // 「べんりばつぐんカード」を使用したら
            if (card.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Masubai)
            {
                // Masubai's effect time is 1, so the next CardLog.TurnCost ends the effect and
                // makes these cards usable again.
                IsDoubleEffect = true;
                // 今保有している「べんりばつぐんカード」を全て使用不可にする
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag().FindAll(
                    x => x.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Masubai
                    ).ForEach(x =>
                    {
                        x.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_SELLABLE;
                    });
            }
        }
        // おいしいカード用処理
        public void SetWaitForAddCard(SimpleCard card)
        {
            // Only stores the card; nothing is logged until CheckWaitForUseCard runs.
            WaitForUseCard = card;
        }
        public void CheckWaitForUseCard()
        {
            // Logs the held card at most once: it is cleared after SetCard, so a second call does
            // nothing.
            if(WaitForUseCard != null)
            {
                SetCard(WaitForUseCard);
                WaitForUseCard = null;
            }
        }
        public void TurnCost()
        {
            // Each entry above 0 loses one turn and entries at 0 stay at 0. Example: a Masubai
            // logged with 1 drops to 0 on the first call, which clears IsDoubleEffect and sets
            // every Masubai in the bag back to USEABLE.
            for (int i = 0; i < totalUsedCard.Count; i++)
            {
                if (totalUsedCard[i].m_EffectTime > 0)
                {
                    totalUsedCard[i].m_EffectTime--;
                    // 「べんりばつぐんカード」の効果時間が終了したら
                    if (totalUsedCard[i].m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Masubai
                        && totalUsedCard[i].m_EffectTime == 0)
                    {
                        IsDoubleEffect = false;
                        // 今保有している「べんりばつぐんカード」を全て使用可能に戻す
                        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag().FindAll(
                            x => x.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Masubai
                            ).ForEach(x =>
                            {
                                x.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE;
                            });
                    }
                }
            }
        }

        /// <summary>
        /// 全てのエフェクトタイムをクリアする
        /// </summary>
        public void ClearAllEffectTime()
        {
            // Zeroes the counters only; IsDoubleEffect and the CardType of cards in the bag keep
            // their current values.
            for (int i = 0; i < totalUsedCard.Count; i++)
            {
                totalUsedCard[i].m_EffectTime = 0;
            }
        }

        /// <summary>
        /// セーブデータ用に変換
        /// </summary>
        public string CreateSaveData()
        {
            SaveCardLogPack saveData = new SaveCardLogPack();
            // Saves IDs and effect times as two parallel arrays, unlike the card bag, which keeps
            // IDs only.
            return saveData.SetToJson(this);
        }

        /// <summary>
        /// セーブデータから反映
        /// </summary>
        public void LoadData(string data)
        {
            // Restores the log entries and the flag; LastUsedCard and WaitForUseCard are not saved
            // and keep their current values.
            totalUsedCard = new List<CardLogInfo>();
            SaveCardLogPack loadData = JsonUtility.FromJson<SaveCardLogPack>(data);
            CardLogInfo log;
            SimpleCard card;
            // Both arrays are read by the same index, so totalEffectTime needs at least as many
            // entries as totalUsedCard.
            for (int i = 0; i < loadData.totalUsedCard.Length; i++)
            {
                card = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(loadData.totalUsedCard[i]).GetSimpleCard();
                log = new CardLogInfo().Set(card);
                // The saved effect time overwrites the one copied from the freshly built table
                // card.
                log.m_EffectTime = loadData.totalEffectTime[i];
                totalUsedCard.Add(log);
            }
            // The flag is rebuilt from the loaded entries rather than saved. The Masubai lock is
            // applied to the global bag as it stands now, and CharacterCardPack.LoadData replaces
            // that bag with fresh table cards. The bag therefore has to be loaded before the log
            // for the lock to remain.
            IsDoubleEffect = totalUsedCard.Exists(x => x.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Masubai && x.m_EffectTime > 0);
            if (IsDoubleEffect)
            {
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag().FindAll(
                    x => x.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Masubai
                    ).ForEach(x =>
                    {
                        x.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_SELLABLE;
                    });
            }
        }
    }

    /// <summary>
    /// プレイヤーが使用したカードデータ
    /// </summary>
    public class CardLogInfo
    {
        public int m_ID;
        public int m_EffectTime;
        public DraIkuseiEnums.Card cardType;

        /// <summary>
        /// Each overload returns this, so building and filling fit in one expression; cardType is
        /// always the enum cast of m_ID.
        /// </summary>
        public CardLogInfo Set(SimpleCard cardData)
        {
            m_ID = cardData.m_ID;
            cardType = (DraIkuseiEnums.Card)m_ID;
            m_EffectTime = cardData.m_EffectTime;
            return this;
        }
        /// <summary>
        /// A table row carries no effect time, so this overload starts at 0.
        /// </summary>
        public CardLogInfo Set(CardList cardData)
        {
            m_ID = cardData.m_ID;
            m_EffectTime = 0;
            cardType = (DraIkuseiEnums.Card)m_ID;
            return this;
        }
        public CardLogInfo Set(int cardId, int effectTime)
        {
            m_ID = cardId;
            m_EffectTime = effectTime;
            cardType = (DraIkuseiEnums.Card)m_ID;
            return this;
        }
    }

    public class SaveCardLogPack
    {
        public int[] totalUsedCard;
        public int[] totalEffectTime;

        public string SetToJson(CardLog cardLog)
        {
            // Both arrays come from the same list in the same order, so index i in each describes
            // the same log entry.
            totalUsedCard = cardLog.totalUsedCard.Select(item => item.m_ID).ToArray();
            totalEffectTime = cardLog.totalUsedCard.Select(item => item.m_EffectTime).ToArray();
            return JsonUtility.ToJson(this);
        }
    }
    /// <summary>
    /// Table row with a debug print; nothing here computes from it.
    /// </summary>
    public class PresentList
    {
        public int m_ID;
        public string m_ItemName;
        public DraIkuseiEnums.ProductTag titleTag;
        public int m_No;
        public string m_EffectDescription;
        public float m_Value_1;
        public DraIkuseiEnums.ItemRarity ItemRarity;
        public int Price;
        public void ShowData()
        {
            Debug.Log(string.Format("|PresentList| ID:{0} [Name:{1}] [EffectDescription:{2}] [m_Value_1:{3}] [ItemRarity:{4}] [Price:{5}]\n",
                m_ID, m_ItemName, m_EffectDescription, m_Value_1, ItemRarity, Price));
        }
    }
}
