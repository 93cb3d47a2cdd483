/*
 * Shows the player's card bag as one button per card, lets a card be selected to show its
 * description, and then uses or discards the selected card. OnActivateWidget builds the buttons
 * from pooled objects, and each listener passes its own index to SelectCard, so cardList and
 * buttons stay index-aligned. OnUseCard removes the card, sets ModalResult to its index and, in
 * use mode, logs the card and runs its effect by reflection. PlayClose then locks gamepad input
 * and starts the close animation.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardItemBackpackModal : Modal
{
	public List<IkuseiCardList.SimpleCard> cardList = new List<IkuseiCardList.SimpleCard>();

	public List<Button> buttons = new List<Button>();

	/// <summary>
	/// -1 means nothing is selected, and OnUseCard does nothing until SelectCard sets it.
	/// </summary>
	private int lastSelectId = -1;

	public PoolBehaviour CardItemObj;

	public SimpleSEPlayer SEPlayer;

	public TextMeshProUGUI TitleText;

	public Button FullScreenCloseButton;

	public Button DoUseCardButton;

	public GameObject DescriptionContainter;

	public TextMeshProUGUI Description;

	public Sprite OnSelectSprite;

	public Sprite UnSelectSprite;

	/// <summary>
	/// Cleared in OnUseCard before PlayClose, so the close animation plays after a throw too.
	/// </summary>
	private bool OnThrowCard;

	public SimpleAnimplayer SAplayer;

	public SimpleGamePadCatcher SGPC;

	public override void OnActivateWidget(ModalOption Option)
	{
		// Stays -1 when the modal is closed by cancel without using a card.
		ModalResult = -1;
		cardList = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag();
		for (int i = 0; i < cardList.Count; i++)
		{
			GameObject gameObject = CardItemObj.Create();
			gameObject.SetActive(value: true);
			// Copy of the loop index, so each listener captures its own value.
			int num = i;
			Button component = gameObject.GetComponent<Button>();
			buttons.Add(component);
			component.onClick.AddListener(delegate
			{
				SelectCard(num);
			});
			((TMP_Text)component.GetComponentInChildren<TextMeshProUGUI>()).text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, cardList[i].m_ItemName);
			if (i == 0)
			{
				SGPC.BindDefaultButtonAndAutoSelect(component, 0.65f);
			}
		}
		// In throw mode, the full-screen close button is disabled, no gamepad cancel is bound, and
		// the title and action label change.
		if (Option.GetBoolParam("RplaceCard"))
		{
			FullScreenCloseButton.interactable = false;
			OnThrowCard = true;
			((TMP_Text)TitleText).text = "捨てるカードを選択してください";
			((TMP_Text)((Component)DoUseCardButton).GetComponentInChildren<TextMeshProUGUI>()).text = "このカードを捨てる";
		}
		else
		{
			SGPC.Cancel_ButtonDownAction = delegate
			{
				AudioSystem.PlaySe("V3_SE_004");
				PlayClose();
			};
		}
	}

	public void SelectCard(int id)
	{
		if (lastSelectId != -1)
		{
			buttons[lastSelectId].GetComponent<Image>().sprite = UnSelectSprite;
		}
		lastSelectId = id;
		// The action button appears only for these two card types, in both use and throw mode.
		if (cardList[lastSelectId].CardType == DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE || cardList[lastSelectId].CardType == DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE_TIMEEND)
		{
			((Component)DoUseCardButton).gameObject.SetActive(value: true);
		}
		else
		{
			((Component)DoUseCardButton).gameObject.SetActive(value: false);
		}
		DescriptionContainter.gameObject.SetActive(value: true);
		((TMP_Text)Description).text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, cardList[lastSelectId].m_ItemDescription);
		buttons[lastSelectId].GetComponent<Image>().sprite = OnSelectSprite;
	}

	public void OnUseCard()
	{
		if (lastSelectId == -1)
		{
			return;
		}
		ModalResult = lastSelectId;
		MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.RemoveCard(cardList[lastSelectId]);
		if (!OnThrowCard)
		{
			DraIkuseiEnums.Card card = (DraIkuseiEnums.Card)cardList[lastSelectId].m_ID;
			// Cards whose enum name contains Propertyup_ are logged as pending, and all others are
			// logged at once.
			if (card.ToString().Contains("Propertyup_"))
			{
				MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.SetWaitForAddCard(cardList[lastSelectId]);
			}
			else
			{
				MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.SetCard(cardList[lastSelectId]);
			}
			SEPlayer.PlaySE("V3_SE_156");
			// The effect class is found by name: the third underscore-separated part of the enum
			// name plus "Card", so A_B_Foo gives FooCard, and a missing type throws. SetInit
			// receives the card, and the CardAction coroutine runs on DRAGameMaster, so closing
			// this modal doesn't stop it.
			System.Type type = System.Type.GetType(card.ToString().Split(new char[1] { '_' })[2] + "Card", throwOnError: true);
			object obj = System.Activator.CreateInstance(type);
			type.GetMethod("SetInit").Invoke(obj, new object[1] { card });
			System.Collections.IEnumerator routine = (System.Collections.IEnumerator)type.GetMethod("CardAction").Invoke(obj, null);
			DRAGameMaster.Instance.StartCoroutine(routine);
			UsamiManager.Instance.ikuseiUsamiRecoder.AddGetTypeUsamiRecode(8, (int)card);
		}
		OnThrowCard = false;
		PlayClose();
	}

	public void PlayClose()
	{
		// Input is locked and the selection cleared before the close animation, so no further pick
		// or cancel is handled.
		SGPC.LockGamePadInputAndClearSelect(true);
		if (!OnThrowCard)
		{
			SAplayer.PlayRandomAnimOnEnd();
		}
	}

	public void DoClose()
	{
		// ModalResult set earlier stays the result of this close.
		Close();
	}
}
