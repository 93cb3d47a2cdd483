/*
 * Base component that exposes Unity lifecycle calls and animation callbacks as Inspector
 * UnityEvents, and offers guarded Animator play and trigger calls. Awake finds an Animator on the
 * same object when none is assigned. AnimationPatterInfo steps a UI Image through one of several
 * sprite arrays, keeping its own frame counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class SimpleEventBase : MonoBehaviour
{
	[Serializable]
	public class AnimationPatterInfo
	{
		[Header("アニメーションパタンの最大Spriteは固定です(Animation Clipを参照)")]
		[SerializeField]
		public List<SpriteArray> AnimationPattern = new List<SpriteArray>();

		public int PlayPatternIndex;

		[Header("アニメーションパタンを固定にする(チェック用)")]
		public int PatternIndex_FORCHECK = -1;

		private int animationIndex;

		public void SetPlayPatternIndexByRandom()
		{
			// Random.Range with ints excludes the upper bound, so any list index can be picked. A
			// non-negative PatternIndex_FORCHECK overrides the pick, clamped into range.
			PlayPatternIndex = UnityEngine.Random.Range(0, AnimationPattern.Count);
			if (PatternIndex_FORCHECK >= 0)
			{
				PlayPatternIndex = Mathf.Clamp(PatternIndex_FORCHECK, 0, AnimationPattern.Count - 1);
			}
		}

		public void SetPlayPatternIndex(int newIndex)
		{
			PlayPatternIndex = Mathf.Clamp(newIndex, 0, AnimationPattern.Count - 1);
			if (PatternIndex_FORCHECK >= 0)
			{
				PlayPatternIndex = Mathf.Clamp(PatternIndex_FORCHECK, 0, AnimationPattern.Count - 1);
			}
		}

		public void ChangeIdleSpriteByStep(UnityEngine.UI.Image TargetImage)
		{
			// Shows the current frame, then advances and wraps: with four sprites the frames go
			// 0,1,2,3,0. The frame counter is kept across a pattern change; ClearIdleIndex resets
			// it along with the pattern index.
			TargetImage.sprite = AnimationPattern[PlayPatternIndex].sprites[animationIndex];
			animationIndex++;
			if (animationIndex >= AnimationPattern[PlayPatternIndex].sprites.Length)
			{
				animationIndex = 0;
			}
		}

		public void ClearIdleIndex()
		{
			animationIndex = 0;
			PlayPatternIndex = 0;
		}
	}

	[Serializable]
	public struct SpriteArray
	{
		public Sprite[] sprites;
	}

	public Animator animator;

	public List<UnityEvent> AnimationEvents = new List<UnityEvent>();

	public UnityEvent AnimationEndEvent;

	public UnityEvent StartEvent;

	public UnityEvent UpdateEvent;

	public UnityEvent DestoryEvent;

	public virtual void SetAnimationNameToPlay(string name)
	{
		if ((bool)animator)
		{
			animator.Play(name);
		}
	}

	public virtual void SetAnimationTriggerName(string triggerNmae)
	{
		if ((bool)animator)
		{
			animator.SetTrigger(triggerNmae);
		}
	}

	public void AnimationEnd()
	{
		if (!(animator == null) && AnimationEndEvent != null)
		{
			AnimationEndEvent.Invoke();
		}
	}

	public void AnimationEvent(int targetEvent)
	{
		// Runs only with an Animator present and an index below the list count; for example, index
		// 2 needs at least three entries.
		if (!(animator == null) && AnimationEvents.Count > 0 && targetEvent < AnimationEvents.Count && AnimationEvents[targetEvent] != null)
		{
			AnimationEvents[targetEvent].Invoke();
		}
	}

	public virtual void Awake()
	{
		if (animator == null)
		{
			animator = GetComponent<Animator>();
		}
	}

	public virtual void Start()
	{
		if (StartEvent != null)
		{
			StartEvent.Invoke();
		}
	}

	public void Update()
	{
		if (UpdateEvent != null)
		{
			UpdateEvent.Invoke();
		}
	}

	public void OnDestroy()
	{
		if (DestoryEvent != null)
		{
			DestoryEvent.Invoke();
		}
	}
}
