/*
 * Drives a dice picture on a UI Image by swapping sprites by name, by face value, or by stepping
 * through idle and throw animation patterns. It also stops sound through SimpleSEPlayer and
 * forwards fade-in and fade-out hooks to Inspector events. Awake builds a name-to-sprite cache
 * from DiceAnimationSprites and DiceNumbers, so ChangeDiceSpriteByName works only after Awake. The
 * idle and throw patterns share one pattern index, chosen at random.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiceSimpleEvent : SimpleEventBase
{
	private Dictionary<string, Sprite> diceAnimationSpriteDic = new Dictionary<string, Sprite>();

	public SimpleSEPlayer SEPlayer;

	public Image diceImage;

	public Sprite[] DiceAnimationSprites;

	public Sprite[] DiceNumbers;

	[SerializeField]
	[Header("サイコロ「待機」アニメーションパタン")]
	public AnimationPatterInfo IdleAnimationPattern;

	[SerializeField]
	[Header("サイコロ「振る」アニメーションパタン")]
	public AnimationPatterInfo ThrowDiceAnimationPattern;

	[Header("FadeIn開始する時するイベント")]
	public UnityEngine.Events.UnityEvent FadeInEvent;

	[Header("FadeOut終了した時するイベント")]
	public UnityEngine.Events.UnityEvent FadeOutEvent;

	public override void Awake()
	{
		base.Awake();
		SetNameCache();
		if (diceImage == null)
		{
			diceImage = GetComponent<Image>();
		}
	}

	/// <summary>
	/// Animation sprites are keyed by their asset name and faces by their 1-based position as text,
	/// so DiceNumbers[0] is "1". On a key clash the first entry added wins, so an animation sprite
	/// named "3" would shadow face three.
	/// </summary>
	private void SetNameCache()
	{
		Sprite[] diceAnimationSprites = DiceAnimationSprites;
		foreach (Sprite sprite in diceAnimationSprites)
		{
			if (!diceAnimationSpriteDic.ContainsKey(sprite.name))
			{
				diceAnimationSpriteDic.Add(sprite.name, sprite);
			}
		}
		for (int j = 0; j < DiceNumbers.Length; j++)
		{
			int num = j + 1;
			string text = num.ToString();
			if (!diceAnimationSpriteDic.ContainsKey(text))
			{
				diceAnimationSpriteDic.Add(text, DiceNumbers[j]);
			}
		}
	}

	public void DoFadeInEvent()
	{
		if (FadeInEvent != null)
		{
			FadeInEvent.Invoke();
		}
	}

	public void DoFadeOutEvent()
	{
		if (FadeOutEvent != null)
		{
			FadeOutEvent.Invoke();
		}
	}

	public void RandomPickIdleAnimationPattern()
	{
		IdleAnimationPattern.SetPlayPatternIndexByRandom();
		// The throw pattern takes the idle pattern's index, clamped to its own count, so both play
		// the same variant.
		ThrowDiceAnimationPattern.SetPlayPatternIndex(IdleAnimationPattern.PlayPatternIndex);
	}

	public void ChangeIdleSpriteByStep()
	{
		if ((bool)diceImage)
		{
			IdleAnimationPattern.ChangeIdleSpriteByStep(diceImage);
		}
	}

	public void ChangeThrowIdleSpriteByStep()
	{
		if ((bool)diceImage)
		{
			ThrowDiceAnimationPattern.ChangeIdleSpriteByStep(diceImage);
		}
	}

	public void ClearDiceAnimationIndex()
	{
		IdleAnimationPattern.ClearIdleIndex();
		ThrowDiceAnimationPattern.ClearIdleIndex();
	}

	public void ChangeDiceSpriteByName(string targetName)
	{
		if (diceAnimationSpriteDic.ContainsKey(targetName))
		{
			ChangeSprite(diceAnimationSpriteDic[targetName]);
		}
	}

	public void ChangeDiceNumber(int number)
	{
		// Number 1 maps to index 0. Values below 1 show the first face, and values above 6 show
		// index 5; for example, 9 gives index 5.
		ChangeSprite(DiceNumbers[Mathf.Clamp(number - 1, 0, 5)]);
	}

	public void ChangeSprite(Sprite newSprite)
	{
		if ((bool)diceImage)
		{
			diceImage.sprite = newSprite;
		}
	}

	public void StopSE()
	{
		SEPlayer.StopSE();
	}
}
